/*
 * Plays the start animation. A rotating blue hexagon with a text sprite waits for a left click
 * within 1.8 world units of its centre. It then hides the text and grows the hexagon each frame
 * until it covers the screen, then loads the scene named after the current game mode. Scene must
 * be set before a click, since its camera converts the mouse position.
 */
using UnityEngine;

public class PlayButtonC : MonoBehaviour {
    // Fields:
    private bool clicked;
    private HexagonC hexagon;
    private SceneC scene;
    private SpriteRenderer text;

    // Properties:
    public SceneC Scene {
        get { return this.scene; }
        set { this.scene = value; }
    }

    // Methods:
    public void Awake() {
        clicked = false;
        hexagon = new GameObject().AddComponent<HexagonC>();
        text = new GameObject().AddComponent<SpriteRenderer>();
    }

    public void Start() {
        this.hexagon.renderer.material.color = new Color(0.40f, 0.55f, 0.75f);
        this.hexagon.transform.localScale = new Vector3(1.8f, 1.8f, 1);
        this.hexagon.transform.parent = this.transform;
        this.hexagon.transform.localPosition = new Vector3(0, 0, 0);
        this.text.sprite = Resources.Load<Sprite>("play button text");
        this.text.transform.parent = this.transform;
        this.text.transform.localPosition = new Vector3(0, 0, -1);
    }

    public void Update() {
        if (this.clicked == false) {
            if (Input.GetMouseButtonDown(0)) {
                Vector3 hexagonPosition = this.transform.position;
                // Distance is measured in x and y only; the 1.8 limit equals the hexagon's
                // starting scale.
                Vector3 cameraMousePosition = this.scene.camera.ScreenToWorldPoint(Input.mousePosition);
                float distance = Mathf.Sqrt(
                    Mathf.Pow(hexagonPosition.x - cameraMousePosition.x, 2)
                        + Mathf.Pow(hexagonPosition.y - cameraMousePosition.y, 2)
                );
                if (distance < 1.8f) {
                    this.text.renderer.enabled = false;
                    this.clicked = true;
                }
            }
        }
        else {
            float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
            float hexagonRadius = this.hexagon.transform.localScale.x;
            // With 11 rows and a ratio of 7.11 the diagonal is about 13.1, so growth stops at a
            // scale of about 15.1 (13.1 / 0.866).
            float screenDiagonal = Mathf.Sqrt(
                Mathf.Pow(SceneC.SC.Rows, 2) + Mathf.Pow(SceneC.SC.Ratio, 2)
            );
            if (hexagonRadius < screenDiagonal / slotLength) {
                float hexagonStep = 2 * slotLength;
                // Grows by 4.5 × 2 × 0.866, about 7.79 scale units per second, independent of
                // frame rate.
                float hexagonNewRadius = hexagonRadius + 4.5f * hexagonStep * Time.deltaTime;
                this.hexagon.transform.localScale = new Vector3(
                    hexagonNewRadius,
                    hexagonNewRadius,
                    1
                );
            }
            else {
                // Mode 0, for example, gives the level name "Classic scene".
                Application.LoadLevel(SceneC.SC.GameModes[SceneC.SC.CurrentGameMode] + " scene");
            }
        }
        this.hexagon.transform.Rotate(0, 0, 10 * Time.deltaTime);
    }
}
