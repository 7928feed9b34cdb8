// Starts the game on the engine's stand-in, at the level select, and plays the commands read from
// standard input: run N, left N, right N, click X Y, escape. An optional argument N starts with
// levels 1 to N completed.
using System;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        if (args.Length > 0) PlayerPrefs.SetInt("levelCompleted", int.Parse(args[0]));
        Start("levelSelect");
        string line;
        while (Host.scene != "accueil" && (line = Console.ReadLine()) != null) {
            Do(line);
            Print();
        }
    }

    /// <summary>Builds the named scene, and each scene that loads after it.</summary>
    public static void Start(string scene) {
        Host.SceneLoaded -= Scenes.Build;
        Host.SceneLoaded += Scenes.Build;
        Host.Load(scene);
    }

    public static void Do(string command) {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
        switch (words[0]) {
            case "run":
                Host.Run(frames);
                break;
            case "left":
            case "right":
                Host.horizontal = words[0] == "left" ? -1 : 1;
                Host.Run(frames);
                Host.horizontal = 0;
                break;
            case "click":
                Host.pointer = (float.Parse(words[1]), float.Parse(words[2]));
                Host.Run(1);
                Host.pointer = null;
                break;
            case "escape":
                Host.keyDown = KeyCode.Escape;
                Host.Run(1);
                Host.keyDown = KeyCode.None;
                break;
            default:
                Console.WriteLine("commands: run N, left N, right N, click X Y, escape");
                break;
        }
    }

    static void Print() {
        Console.WriteLine("scene: " + Host.scene);
        foreach (var (kind, rect, text, style) in Host.drawn)
            Console.WriteLine($"  {kind} \"{text}\"" + (style == null ? "" : $" ({style})") + (kind == "button" ? " at " + rect : ""));
        var planet = GameObject.Find("planet");
        if (planet)
            Console.WriteLine($"  heading {planet.transform.eulerAngles.y:0.#}, hens left {GameObject.Find("ennemis").transform.childCount}");
    }
}
