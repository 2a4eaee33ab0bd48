/*
 * Holds the track as a rows × columns grid of SlotC objects sized from SceneC.SC, and decides
 * which slots are visible. Awake lays the slots out as a hexagon grid and fills every row.
 * MainSceneC then lifts the lowest row with UpRow and refills it from the row before it with
 * UpdateRow.
 */
using UnityEngine;

public class TrackC : MonoBehaviour {
    // indexer:
    public SlotC this[int row, int column] {
        get {
            return this.slots[row, column];
        }
    }

    // Fields:
    private int columns;
    private int rows;
    private SlotC[ , ] slots;   // [rows, columns].

    // Methods:
    public void Awake() {
        // slotLength:
        float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
        // slotStep:
        float slotStep = 2 * slotLength;
        // COLOR:
        Color COLOR;
        COLOR = new Color(0.95f, 0.95f, 0.95f);
        // SCALE:
        Vector3 SCALE;
        SCALE = new Vector3(0.9f, 0.9f, 1);
        // columns:
        this.columns = SceneC.SC.Columns;
        // rows:
        this.rows = SceneC.SC.Rows;
        // rows, columns:
        this.slots = new SlotC[this.rows, this.columns];    // [rows, columns].
        // track:
        for (int i = 0; i < rows; i++) {
            // nextX:
            float nextX = 1;    // Begin.
            for (int j = 0; j < columns; j++) {
                // nextY:
                float nextY = (j % 2 == 0) ? (slotStep * i + slotLength) : (slotStep * i);
                // slotScript:
                SlotC slotScript = new GameObject().AddComponent<SlotC>();
                slotScript.Column = j;
                slotScript.renderer.material.color = COLOR;
                slotScript.Row = i;
                slotScript.transform.position = new Vector3(nextX, nextY, 0);
                slotScript.transform.localScale = SCALE;
                // slotScripts:
                this.slots[i, j] = slotScript;   // [rows, columns].
                // nextX:
                nextX += 1.5f;
            }
        }
        // [re]calculating every row:
        for (int i = 0; i < this.rows; i++) {
            this.UpdateRow(i);
        }
    }

    public void UpdateRow(int row) {
        for (int j = 0; j < this.columns; j++) {
            this.slots[row, j].renderer.enabled = false;
        }
        int previousRow = (row == 0) ? this.rows - 1 : row - 1;
        for (int j = 0; j < this.columns; j++) {
            if (this.slots[previousRow, j].renderer.enabled == true) {
                int previousSlotJ = (0 < j) ? j - 1 : j;
                int nextSlotJ = (j < 4) ? j + 2 : j + 1;
                // The upper bound is exclusive: j 0 picks 0 or 1, j 2 picks 1 to 3, and j 4 picks
                // 3 or 4, keeping the choice inside five columns.
                int slotJ = Random.Range(previousSlotJ, nextSlotJ);
                this.slots[row, slotJ].renderer.enabled = true;
                // Stepping from an odd column to an even one adds a second visible slot, by coin
                // flip either column j in this row or slotJ in the previous row.
                if (j % 2 == 1 && slotJ % 2 == 0) {
                    if (Random.Range(0, 2) == 1) {
                        this.slots[row, j].renderer.enabled = true;
                    }
                    else {
                        this.slots[previousRow, slotJ].renderer.enabled = true;
                    }
                }
            }
        }
    }

    public void UpRow(int row) {
        float slotLength = Mathf.Sin(60 * Mathf.PI / 180);
        float slotStep = 2 * slotLength;
        // upping a row:
        for (int j = 0; j < this.columns; j++) {
            // Rows are slotStep apart, so a shift of rows × slotStep puts this row one step above
            // the current top; with 11 rows that is about 19.05.
            this.slots[row, j].transform.Translate(0, slotStep * this.rows, 0);
        }
    }
}
