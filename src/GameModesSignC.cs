/*
 * Shows the current game mode's name between two arrows on a 6-by-1 bar, and a click on the bar
 * cycles SceneC.SC.CurrentGameMode. Awake builds the quad, the arrow sprites and the text as
 * children. Update hit-tests each mouse press in world space, steps the mode, refreshes the label
 * and raises OnClick for any listener.
 */
using UnityEngine;

public class GameModesSignC : MonoBehaviour
{
    public delegate void OnClickDelegate();
    public event OnClickDelegate OnClick;

    private GameObject background;
    private float[] gameModesCharacterSizes;
    private SpriteRenderer leftArrow;
    private SpriteRenderer rightArrow;
    private SceneC sc;
    private TextMesh text;

    public Color BackgroundColor
    {
        get { return background.renderer.material.color; }
        set { background.renderer.material.color = value; }
    }

    /// <summary>
    /// Setting colours both arrows and the text; reading returns only the text colour.
    /// </summary>
    public Color TextColor
    {
        get { return text.renderer.material.color; }
        set
        {
            leftArrow.renderer.material.color = value;
            rightArrow.renderer.material.color = value;
            text.renderer.material.color = value;
        }
    }

    public void Awake()
    {
        var shader = Shader.Find("Sprites/Default");

        background = GameObject.CreatePrimitive(PrimitiveType.Quad);
        background.renderer.material.shader = shader;
        background.transform.parent = transform;
        // Raised half a unit so the bar covers local y 0 to 1 and x −3 to 3, the same box Update
        // tests clicks against.
        background.transform.localPosition = new Vector3(0, .5f, 0);
        background.transform.localScale = new Vector3(6, 1, 1);

        // Only indices 0 and 1 are filled; any further mode would keep a size of 0.
        gameModesCharacterSizes = new float[SceneC.SC.GameModesCount];
        gameModesCharacterSizes[0] = .08f;
        gameModesCharacterSizes[1] = .07f;

        leftArrow = new GameObject().AddComponent<SpriteRenderer>();
        leftArrow.sprite = Resources.Load<Sprite>("left arrow");
        leftArrow.transform.parent = transform;
        leftArrow.transform.localPosition = new Vector3(-2.75f, .5f, -1);

        rightArrow = new GameObject().AddComponent<SpriteRenderer>();
        rightArrow.sprite = Resources.Load<Sprite>("right arrow");
        rightArrow.transform.parent = transform;
        rightArrow.transform.localPosition = new Vector3(2.75f, .5f, -1);

        sc = SceneC.SC;
        text = new GameObject().AddComponent<TextMesh>();
        text.anchor = TextAnchor.MiddleCenter;
        text.characterSize = gameModesCharacterSizes[sc.CurrentGameMode];
        text.font = Resources.Load<Font>("RobotoCondensed-Bold");
        text.fontSize = 100;
        text.renderer.material = text.font.material;
        text.renderer.transform.parent = transform;
        text.text = sc.GameModes[sc.CurrentGameMode];
        text.transform.localPosition = new Vector3(0, .5f, -1);
    }

    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var clickingPoint = SceneC.SC.camera.ScreenToWorldPoint(
                Input.mousePosition);
            var position = transform.position;
            // A press counts only inside the box 1 unit tall and 6 wide around the sign's
            // position.
            if (position.y < clickingPoint.y && clickingPoint.y < position.y + 1)
            {
                if (position.x - 3 < clickingPoint.x && clickingPoint.x < position.x + 3)
                {
                    // The leftmost unit, where the left arrow sits at −2.75, steps back and wraps
                    // 0 to the last mode. Any other point in the box steps forward, e.g. with two
                    // modes 1 wraps to 0.
                    if (clickingPoint.x < position.x - 2)
                    {
                        sc.CurrentGameMode = sc.CurrentGameMode == 0 ?
                            sc.GameModes.Length - 1 : sc.CurrentGameMode - 1;
                    }
                    else
                    {
                        sc.CurrentGameMode = (sc.CurrentGameMode + 1) % sc.GameModes.Length;
                    }

                    text.characterSize = gameModesCharacterSizes[sc.CurrentGameMode];
                    text.text = sc.GameModes[sc.CurrentGameMode];
                    // OnClick fires after the new mode is shown; with no subscriber it is skipped.
                    if (OnClick != null)
                    {
                        OnClick();
                    }
                }
            }
        }
    }
}
