// The host: plays Unity's part (scenes from scenes.txt, frames, clicks). Used by Program and by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class GameHost
{
    private static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]>();

    // Gives the engine the scene list, then loads the first scene.
    public static void Start()
    {
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt")))
        {
            int colon = line.IndexOf(':');
            scenes[line.Substring(0, colon)] = line.Substring(colon + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }
        EngineHost.SceneLayouts = SceneLayouts;
        EngineHost.LoadScene("Preload");
    }

    private static string[] SceneLayouts(string name)
    {
        string[] layouts;
        return scenes.TryGetValue(name, out layouts) ? layouts : null;
    }

    // Fires the onClick of the active object so named (or whose path ends so) within one frame.
    public static void Click(string name)
    {
        Click(name, 0);
    }

    // The index-th (from 0, in screen order) of the active clickable objects so named.
    public static void Click(string name, int index)
    {
        UIEventListener listener = null;
        foreach (GameObject go in EngineHost.ActiveObjects())
        {
            if (!EngineHost.IsNamed(go, name))
                continue;
            Collider collider = go.GetComponent<Collider>();
            if (collider != null && !collider.enabled)
                continue;
            UIEventListener l = go.GetComponent<UIEventListener>();
            if (l != null && l.onClick != null && index-- == 0)
            {
                listener = l;
                break;
            }
        }
        if (listener == null)
            throw new ArgumentException("No active clickable object '" + name + "'");
        EngineHost.Step(delegate { listener.onClick(listener.gameObject); });
    }

    // Sets the text of the active UIInput so named, as if typed.
    public static void Type(string name, string text)
    {
        foreach (GameObject go in EngineHost.ActiveObjects())
        {
            UIInput input = go.GetComponent<UIInput>();
            if (input != null && EngineHost.IsNamed(go, name))
            {
                input.text = text;
                return;
            }
        }
        throw new ArgumentException("No active input '" + name + "'");
    }

    public static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    // The active labels and sprites by object path; clickable objects are marked.
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("[").Append(Application.loadedLevelName).Append("]\n");
        foreach (GameObject go in EngineHost.ActiveObjects())
        {
            string path = EngineHost.PathOf(go);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
                sb.Append(path).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
                sb.Append(path).Append(": [").Append(sprite.spriteName).Append("]\n");
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener != null && listener.onClick != null)
                sb.Append(path).Append(": <click>\n");
        }
        return sb.ToString();
    }

    // Runs one command line; returns what it prints.
    public static string Execute(string commandLine)
    {
        string[] words = commandLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return string.Empty;
        switch (words[0])
        {
            case "click":
                int index;
                if (words.Length == 3 && int.TryParse(words[2], out index))
                    Click(words[1], index);
                else
                    Click(commandLine.Trim().Substring(5).Trim());
                return string.Empty;
            case "type":
                Type(words[1], commandLine.Trim().Substring(4).Trim().Substring(words[1].Length).Trim());
                return string.Empty;
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return string.Empty;
            case "screen":
                return Screen();
            case "quit":
                Application.Quit();
                return string.Empty;
            // "finish ...": the race outcome, handed to RaceManager: one word a racer (the player first),
            // its laps "time/n2o/crash" joined by ','
            case "finish":
                EngineHost.Step(delegate { RaceManager.instance.Finish(commandLine.Trim().Substring(6)); });
                return string.Empty;
            default:
                return "Unknown command: " + words[0] + " (click NAME [N], type PATH TEXT, wait SECONDS, screen, quit)\n";
        }
    }
}
