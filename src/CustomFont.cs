/*
 * Builds one shared bitmap font for the score digits on first access and caches it in a static
 * field, so later reads return the same Font.
 */
using UnityEngine;

public class CustomFont
{
    private static Font scoreFont;
    public static Font ScoreFont
    {
        get
        {
            if (scoreFont == null)
            {
                // Ten glyphs for character codes 0x30 to 0x39, the ASCII digits. Glyph i takes the
                // i-th tenth of the texture's width, e.g. digit 3 starts at u 0.3. Other
                // characters get no glyph.
                var characterInfos = new CharacterInfo[10];
                for (var i = 0; i < characterInfos.Length; i++)
                {
                    var characterInfo = new CharacterInfo();
                    characterInfo.index = i + 0x30;
                    characterInfo.uv.x = .1f * i;
                    characterInfo.uv.y = 0;
                    characterInfo.uv.width = .1f;
                    characterInfo.uv.height = 1;
                    characterInfo.vert.width = 50f / 7;
                    characterInfo.vert.height = -10;
                    characterInfo.width = characterInfo.vert.width;

                    characterInfos[i] = characterInfo;
                }
                var material = new Material(Shader.Find("Sprites/Default"));
                material.color = Color.black;
                material.mainTexture = Resources.Load<Texture>("score font");

                scoreFont = new Font();
                scoreFont.characterInfo = characterInfos;
                scoreFont.material = material;
            }
            return scoreFont;
        }
    }
}
