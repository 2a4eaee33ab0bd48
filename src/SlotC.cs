/*
 * Sets up one light track slot: a hexagon scaled to 0.9. TrackC assigns its Row and Column and
 * applies the same colour and scale again after creation.
 */
using UnityEngine;

public class SlotC : MonoBehaviour {
    // Properties:
    public int Column {
        get { return this.column; }
        set { this.column = value; }
    }

    public int Row {
        get { return this.row; }
        set { this.row = value; }
    }

    // Fields:
    private int column;
    private HexagonC hexagon;
    private int row;

    // Methods:
    public void Awake() {
        this.hexagon = this.gameObject.AddComponent<HexagonC>();
        this.renderer.material.color = new Color(0.95f, 0.95f, 0.95f);
        this.transform.localScale = new Vector3(0.9f, 0.9f, 1);
    }
}
