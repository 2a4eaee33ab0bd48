using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part, which Unity plays on a phone: the scene table, 60 frames a second, the level
/// loads and the quit that the game asks for, and a player's input read as commands, one a line:
/// click X Y, back, wait S, show.
/// </summary>
public static class Program {
    // Each scene's root object carries its scene class.
    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
        { "main scene", () => new GameObject().AddComponent<MainSceneC>() },
        { "Classic scene", () => new GameObject().AddComponent<ClassicSceneC>() },
        { "Incomplete track scene", () => new GameObject().AddComponent<IncompleteTrackSceneC>() },
    };

    public static void Main() {
        Program.Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output) {
        Engine.output = output;
        Application.quitting = false;
        Program.Load("main scene", output);
        string line;
        while ((line = input.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            if (words.Length == 0) {
                continue;
            }
            else if (words[0] == "click") {
                Input.mousePosition = new Vector3(Program.Number(words[1]), Program.Number(words[2]), 0);
                Input.mouseButtonDown = true;
            }
            else if (words[0] == "back") {
                Input.heldKey = KeyCode.Escape;
            }
            else if (words[0] == "wait") {
                frames = (int)Math.Round(Program.Number(words[1]) * 60);
            }
            else if (words[0] == "show") {
                output.WriteLine("scene: " + Application.loadedLevelName);
                foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>()) {
                    if (text.renderer.enabled) {
                        output.WriteLine("text: " + text.text);
                    }
                }
                continue;
            }
            else {
                output.WriteLine("unknown command: " + line);
                continue;
            }
            for (int i = 0; i < frames; i++) {
                Engine.Frame(1f / 60);
                if (Application.quitting) {
                    output.WriteLine("quit");
                    return;
                }
                if (Application.levelToLoad != null) {
                    Program.Load(Application.levelToLoad, output);
                }
            }
        }
    }

    // Every live object goes, then the scene's root object is made.
    private static void Load(string scene, TextWriter output) {
        foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
            UnityEngine.Object.Destroy(gameObject);
        }
        Application.levelToLoad = null;
        Application.loadedLevelName = scene;
        output.WriteLine("scene: " + scene);
        Program.scenes[scene]();
    }

    private static float Number(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
