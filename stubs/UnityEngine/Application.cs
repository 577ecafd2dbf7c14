// Stands in for UnityEngine.Application: scene loading through EngineHost, Quit (the host stops), OpenURL (logged), locale, persistentDataPath.
using System;

namespace UnityEngine
{
    public class Application
    {
        public static string loadedLevelName { get { return EngineHost.loadedLevel; } }

        // Applied at the end of the current frame (at once between frames).
        public static void LoadLevel(string name)
        {
            EngineHost.LoadLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return EngineHost.LoadLevelAsync(levelName);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.QuitRequested = true;
        }

        // The user's own writable folder for the game's files (the local application data folder).
        public static string persistentDataPath
        {
            get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "D2AirRacing"); }
        }

        public static void OpenURL(string url)
        {
            // Only logged here; Unity opens the URL in the browser.
            Debug.Log("OpenURL: " + url);
        }

        // From the environment's locale (LC_ALL, then LANG): zh* is simplified Chinese, anything else English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string locale = Environment.GetEnvironmentVariable("LC_ALL");
                if (string.IsNullOrEmpty(locale))
                    locale = Environment.GetEnvironmentVariable("LANG");
                if (locale != null && locale.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
                    return SystemLanguage.ChineseSimplified;
                return SystemLanguage.English;
            }
        }
    }
}
