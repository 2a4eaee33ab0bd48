/*
 * Runs the title screen on top of SceneC's camera and data setup. It places a best-score sign, a
 * game-mode sign and a play button under the camera object, and adds a TrackC of hexagon slots.
 * Each frame the camera climbs, and once the lowest row is wholly below the view that row is
 * lifted to the top and refilled. firstRow holds the index of that lowest row and wraps over
 * SceneC's row count.
 */
using UnityEngine;

public class MainSceneC : SceneC {
    // Fields:
    private ScoreSignC bestScoreSign;
    private int firstRow;
    private GameModesSignC gameModesSign;
    private PlayButtonC playButton;
    private TrackC track;
    private float trackSpeed;

    // Methods:
    public void Awake() {
        float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
        // Must come first: it sets data, CurrentGameMode and SceneC.SC, which the signs read here
        // and in their own Awake, plus the rows and columns TrackC.Awake reads when AddComponent
        // runs it below.
        base.Awake();
        // bestScoreSign:
        this.bestScoreSign = new GameObject().AddComponent<ScoreSignC>();
        this.bestScoreSign.BackgroundColor = new Color(0.95f, 0.95f, 0.95f);
        this.bestScoreSign.BorderColor = new Color(0.60f, 0.35f, 0.35f);
        this.bestScoreSign.BorderTextColor = new Color(0.95f, 0.95f, 0.95f);
        this.bestScoreSign.ScoreText = this.data.HighestScores[this.CurrentGameMode].ToString();
        this.bestScoreSign.BorderText = "Highest score";
        this.bestScoreSign.transform.parent = this.transform;
        this.bestScoreSign.transform.localPosition = new Vector3(0, -3, 5);
        // firstRow:
        this.firstRow = 0;
        // gameModesSign:
        this.gameModesSign = new GameObject().AddComponent<GameModesSignC>();
        this.gameModesSign.BackgroundColor = new Color(0.60f, 0.35f, 0.35f);
        this.gameModesSign.TextColor = new Color(0.95f, 0.95f, 0.95f);
        this.gameModesSign.transform.parent = this.transform;
        this.gameModesSign.transform.localPosition = new Vector3(0, 3, 4);
        // playButton:
        this.playButton = new GameObject().AddComponent<PlayButtonC>();
        this.playButton.transform.parent = this.transform;
        this.playButton.transform.localPosition = new Vector3(0, 0, 2);
        this.playButton.Scene = this;
        // track:
        this.track = this.gameObject.AddComponent<TrackC>();
        // trackSpeed:
        this.trackSpeed = slotLength;
        // events:
        // gameModesSign:
        this.gameModesSign.OnClick += () => {
            this.bestScoreSign.ScoreText = this.data.HighestScores[this.CurrentGameMode].ToString();
        };
    }

    public void Update() {
        // android back button:
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
        float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
        // moving up:
        this.transform.Translate(0, slotLength * Time.deltaTime, 0);
        // generating slots:
        Vector3 rowPosition = this.track[this.firstRow, 0].transform.position;
        float rowTop = rowPosition.y + slotLength;
        Vector3 cameraPosition = this.transform.position;
        float cameraBottom = cameraPosition.y - this.ratio;
        if (rowTop < cameraBottom) {
            // The row before firstRow, wrapping, is the top row, so UpdateRow continues the
            // pattern from it; the next index then becomes the lowest row.
            this.track.UpRow(this.firstRow);
            this.track.UpdateRow(this.firstRow);
            this.firstRow = (this.firstRow + 1) % this.rows;
        }
    }
}
