using UnityEngine;

/// <summary>
/// Hexagon piece: a regular flat-topped hexagon of corner radius 1 around the origin, drawn with
/// the sprite shader so the colour set on its material shows without lighting.
/// </summary>
public class HexagonC : MonoBehaviour {
    // Methods:
    public void Awake() {
        // vertices: the centre, then the corners at 0°, 60°, …, 300°.
        Vector3[] vertices = new Vector3[7];
        vertices[0] = new Vector3(0, 0, 0);
        for (int i = 0; i < 6; i++) {
            float angle = 60 * i * Mathf.PI / 180;
            vertices[i + 1] = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0);
        }
        // triangles: a fan around the centre, clockwise as the camera sees it.
        int[] triangles = new int[18];
        for (int i = 0; i < 6; i++) {
            triangles[3 * i] = 0;
            triangles[3 * i + 1] = (i + 1) % 6 + 1;
            triangles[3 * i + 2] = i + 1;
        }
        // mesh:
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        this.gameObject.AddComponent<MeshFilter>().mesh = mesh;
        // renderer:
        this.gameObject.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Sprites/Default"));
    }
}
