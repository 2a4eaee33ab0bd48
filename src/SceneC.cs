/*
 * Base for the scenes. Awake fixes the five-column grid, the screen-dependent ratio and row count,
 * the two game mode names and an orthographic camera on the same object. It publishes the instance
 * through the static SC, so anything reading SC or these fields needs this Awake to have run
 * first.
 */
using System;
using UnityEngine;

public class SceneC : MonoBehaviour {
    // Properties:
    public int Columns {
        get { return this.columns; }
    }

    public int CurrentGameMode {
        get { return this.currentGameMode; }
        set { this.currentGameMode = value; }
    }

    public string[] GameModes {
        get { return this.gameModes; }
    }

    public int GameModesCount {
        get { return this.gameModesCount; }
    }

    public float Ratio {
        get { return this.ratio; }
    }

    public int Rows {
        get { return this.rows; }
    }

    public static SceneC SC {
        get { return SceneC.sc; }
    }

    // Fields:
    protected int columns;
    protected int currentGameMode;
    protected DataC data;
    protected String[] gameModes;
    protected int gameModesCount;
    protected float ratio;
    protected int rows;
    protected static SceneC sc;

    // Methods:
    public void Awake() {
        // columns:
        this.columns = 5;
        // currentGameMode:
        this.currentGameMode = 0;
        // gameModesCount:
        this.gameModesCount = 2;
        // ratio:
        this.ratio = 4.0f / ((float)Screen.width / Screen.height);
        // rows:
        float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
        // Example: ceil(7.11 / 0.866) + 2 = 11 rows.
        this.rows = Mathf.CeilToInt(this.ratio / slotLength) + 2;
        // sc:
        SceneC.sc = this;
        // this:
        this.transform.position = new Vector3(4, this.ratio, -19);
        // data:
        this.data = this.gameObject.AddComponent<DataC>();
        // camera:
        this.gameObject.AddComponent<Camera>();
        this.camera.backgroundColor = new Color(0.75f, 0.75f, 0.75f);
        this.camera.farClipPlane = 20;
        this.camera.nearClipPlane = 0;
        this.camera.orthographic = true;
        // SC already refers to this instance, assigned above.
        this.camera.orthographicSize = SceneC.SC.Ratio;
        // gameModes:
        this.gameModes = new String[this.gameModesCount];
        this.gameModes[0] = "Classic";
        this.gameModes[1] = "Incomplete track";
    }
}
