/*
 * Builds a score sign from two cubes drawn with the sprite shader and two text meshes. A 6 × 2
 * border sits at the back, a narrower light panel covers its lower half, a caption runs across the
 * top and the score sits in front. The properties only forward to these parts' material colours
 * and texts, so they work only after Awake has created them, which AddComponent does at once.
 * Awake reads SceneC.SC, so a SceneC must have run its Awake first.
 */
using UnityEngine;

public class ScoreSignC : MonoBehaviour {
    // Properties:
    public Color BackgroundColor {
        get {
            return this.background.renderer.material.color;
        }
        set {
            this.background.renderer.material.color = value;
        }
    }

    public Color BorderColor {
        get {
            return this.border.renderer.material.color;
        }
        set {
            this.border.renderer.material.color = value;
        }
    }

    public string BorderText {
        get {
            return this.borderText.text;
        }
        set {
            this.borderText.text = value;
        }
    }

    public Color BorderTextColor {
        get {
            return this.borderText.renderer.material.color;
        }
        set {
            this.borderText.renderer.material.color = value;
        }
    }

    public string ScoreText {
        get {
            return this.scoreText.text;
        }
        set {
            this.scoreText.text = value;
        }
    }

    public Color scoreTextColor {
        get {
            return this.scoreText.renderer.material.color;
        }
        set {
            this.scoreText.renderer.material.color = value;
        }
    }

    // Fields:
    private GameObject background;
    private GameObject border;
    private TextMesh borderText;
    private float[] gameModesCharacterSizes;
    private TextMesh scoreText;

    // Methods:
    public void Awake() {
        Shader shader = Shader.Find("Sprites/Default");
        // background:
        this.background = GameObject.CreatePrimitive(PrimitiveType.Cube);
        this.background.renderer.material.shader = shader;
        this.background.transform.parent = this.transform;
        // Closer to the camera than the border at z 0, and 0.9 high centred at -0.45, so it fills
        // y from -0.9 to 0 inside the border's -1 to 1.
        this.background.transform.localPosition = new Vector3(0, -0.45f, -1);
        this.background.transform.localScale = new Vector3(5.8f, 0.9f, 1);
        // border:
        this.border = GameObject.CreatePrimitive(PrimitiveType.Cube);
        this.border.renderer.material.shader = shader;
        this.border.transform.parent = this.transform;
        this.border.transform.localPosition = new Vector3(0, 0, 0);
        this.border.transform.localScale = new Vector3(6, 2, 1);
        // gameModesCharacterSizes:
        this.gameModesCharacterSizes = new float[SceneC.SC.GameModesCount];
        this.gameModesCharacterSizes[0] = 0.08f;
        this.gameModesCharacterSizes[1] = 0.07f;
        // scoreText:
        this.scoreText = new GameObject().AddComponent<TextMesh>();
        this.scoreText.anchor = TextAnchor.MiddleCenter;
        this.scoreText.font = CustomFont.ScoreFont;
        this.scoreText.renderer.material = CustomFont.ScoreFont.material;
        this.scoreText.transform.parent = this.transform;
        // A z of -2 puts the score in front of the background panel at -1.
        this.scoreText.transform.localPosition = new Vector3(0, -0.1f, -2);
        this.scoreText.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        // borderText:
        this.borderText = new GameObject().AddComponent<TextMesh>();
        this.borderText.anchor = TextAnchor.MiddleCenter;
        // Chosen once here from the mode current at creation; a later mode change does not resize
        // the caption.
        this.borderText.characterSize = this.gameModesCharacterSizes[SceneC.SC.CurrentGameMode];
        this.borderText.font = Resources.Load<Font>("RobotoCondensed-Bold");
        this.borderText.fontSize = 100;
        this.borderText.renderer.material = this.borderText.font.material;
        this.borderText.renderer.transform.parent = this.transform;
        this.borderText.transform.localPosition = new Vector3(0, 0.5f, -1);
    }
}
