// Stand-in for the Unity engine, which can't run here: its value types and maths, with only the
// members that the game, its Player and its tests call.
namespace UnityEngine {
    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = 1;
        }

        public static Color black {
            get { return new Color(0, 0, 0); }
        }

        public static Color white {
            get { return new Color(1, 1, 1); }
        }
    }

    public struct Rect {
        public float x;
        public float y;
        public float width;
        public float height;
    }

    public static class Mathf {
        public const float PI = (float)System.Math.PI;

        public static int CeilToInt(float f) {
            return (int)System.Math.Ceiling(f);
        }

        public static float Cos(float f) {
            return (float)System.Math.Cos(f);
        }

        public static int FloorToInt(float f) {
            return (int)System.Math.Floor(f);
        }

        public static float Pow(float f, float p) {
            return (float)System.Math.Pow(f, p);
        }

        public static float Sin(float f) {
            return (float)System.Math.Sin(f);
        }

        public static float Sqrt(float f) {
            return (float)System.Math.Sqrt(f);
        }
    }

    public static class Random {
        private static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }
}
