/*
 * Sets up a player marker: a hexagon at half scale in the play button's blue, starting at row 0
 * and column 2, the middle of SceneC's five columns.
 */
using UnityEngine;

public class PlayerC : MonoBehaviour {
    // Fields:
    private int column;
    private HexagonC hexagon;
    private int row;

    // Properties:
    public int Column {
        get { return this.column; }
        set { this.column = value; }
    }

    public int Row {
        get { return this.row; }
        set { this.row = value; }
    }

    // Methods:
    public void Awake() {
        this.column = 2;
        this.hexagon = this.gameObject.AddComponent<HexagonC>();
        this.renderer.material.color = new Color(0.40f, 0.55f, 0.75f);
        this.row = 0;
        this.transform.localScale = new Vector3(0.5f, 0.5f, 1);
    }
}
