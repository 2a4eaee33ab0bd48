// Stand-in for the Unity engine, which can't run here: cameras, renderers and the assets they use,
// with only the members that the game, its Player and its tests call. Nothing is drawn.
namespace UnityEngine {
    public class Camera : Component {
        public Color backgroundColor;
        public float farClipPlane;
        public float nearClipPlane;
        public bool orthographic;
        public float orthographicSize;

        // Orthographic: the screen spans 2 x orthographicSize units high around the camera, and
        // as wide as the screen's aspect makes it.
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            Vector3 camera = this.transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(
                camera.x + (position.x / Screen.width * 2 - 1) * this.orthographicSize * aspect,
                camera.y + (position.y / Screen.height * 2 - 1) * this.orthographicSize,
                camera.z + position.z);
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
        public Material material = new Material(Shader.Find("Diffuse"));
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public enum TextAnchor { MiddleCenter }

    public class TextMesh : Component {
        public TextAnchor anchor;
        public float characterSize = 1;
        public Font font;
        public int fontSize;
        public string text = "";

        internal override void Added() {
            this.gameObject.AddComponent<MeshRenderer>();
        }
    }

    public class MeshFilter : Component {
        public Mesh mesh;
    }

    public class Mesh : Object {
        public int[] triangles;
        public Vector3[] vertices;
    }

    public class Material : Object {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;

        public Material(Shader shader) {
            this.shader = shader;
        }
    }

    public class Shader : Object {
        public static Shader Find(string name) {
            return new Shader { name = name };
        }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public struct CharacterInfo {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
    }

    public class Font : Object {
        public CharacterInfo[] characterInfo;
        // A font asset comes with the material its text is drawn with.
        public Material material = new Material(Shader.Find("GUI/Text Shader"));
    }
}
