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

    // Points the engine at the resources and the scene list, then loads the first scene.
    public static void Start()
    {
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        scenes.Clear();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt")))
        {
            int colon = line.IndexOf(':');
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#") || colon < 0)
                continue;
            scenes[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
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
        UIEventListener listener = null;
        foreach (GameObject go in ActiveObjects())
        {
            if (go.name != name && !PathOf(go).EndsWith("/" + name) && PathOf(go) != name)
                continue;
            Collider collider = go.GetComponent<Collider>();
            if (collider != null && !collider.enabled)
                continue;
            UIEventListener l = go.GetComponent<UIEventListener>();
            if (l != null && l.onClick != null)
            {
                listener = l;
                break;
            }
        }
        if (listener == null)
            throw new ArgumentException("No active clickable object '" + name + "'");
        UIEventListener clicked = listener;
        EngineHost.Step(delegate { clicked.onClick(clicked.gameObject); });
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
        foreach (GameObject go in ActiveObjects())
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
                sb.Append(PathOf(go)).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
                sb.Append(PathOf(go)).Append(": [").Append(sprite.spriteName).Append("]\n");
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener != null && listener.onClick != null)
                sb.Append(PathOf(go)).Append(": <click>\n");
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
                Click(commandLine.Trim().Substring(5).Trim());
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
                return "Unknown command: " + words[0] + " (click NAME, wait SECONDS, screen, quit)\n";
        }
    }

    private static List<GameObject> ActiveObjects()
    {
        List<GameObject> list = new List<GameObject>();
        foreach (GameObject root in EngineHost.Roots)
            AddActive(root, list);
        return list;
    }

    private static void AddActive(GameObject go, List<GameObject> list)
    {
        if (!go.activeSelf)
            return;
        list.Add(go);
        for (int i = 0; i < go.transform.childCount; i++)
            AddActive(go.transform.GetChild(i).gameObject, list);
    }

    private static string PathOf(GameObject go)
    {
        Transform t = go.transform;
        string path = t.name;
        while (t.parent != null)
        {
            t = t.parent;
            path = t.name + "/" + path;
        }
        return path;
    }
}
