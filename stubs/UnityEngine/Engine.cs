// Stand-in for the Unity engine, which can't run here: the frame loop the host drives, and the
// application, input, time, screen, resources and audio, with only the members that the game, its
// Player and its tests call. Sounds are printed, not played.
using System;
using System.IO;

namespace UnityEngine {
    // The host's side of the stand-in.
    public static class Engine {
        // The stand-in speaker.
        public static TextWriter output = Console.Out;

        // One frame: every live behaviour's Start (once) and Update, in creation order; the input
        // given for the frame ends with it.
        public static void Frame(float deltaTime) {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
                if (!behaviour.destroyed) {
                    behaviour.Tick();
                }
            }
            Input.heldKey = KeyCode.None;
            Input.mouseButtonDown = false;
        }
    }

    public static class Application {
        public static string loadedLevelName;
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        // What the host carries out after the frame.
        public static string levelToLoad;
        public static bool quitting;

        public static void LoadLevel(string name) {
            Application.levelToLoad = name;
        }

        public static void Quit() {
            Application.quitting = true;
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input {
        // Set by the host for one frame.
        public static KeyCode heldKey;
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) {
            return key != KeyCode.None && key == Input.heldKey;
        }

        public static bool GetMouseButtonDown(int button) {
            return button == 0 && Input.mouseButtonDown;
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    // A phone held upright.
    public static class Screen {
        public const int height = 1280;
        public const int width = 720;
    }

    public static class Resources {
        // Resources/<path>.<any extension> beside the program, as an asset named after the file;
        // null when there is none.
        public static T Load<T>(string path) where T : Object, new() {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0) {
                return null;
            }
            return new T { name = Path.GetFileName(path) };
        }
    }

    public class AudioClip : Object { }

    public class AudioListener : Component { }

    public class AudioSource : Component {
        public AudioClip clip;

        public void Play() {
            Engine.output.WriteLine("sound: " + this.clip.name);
        }
    }
}
