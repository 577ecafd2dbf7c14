using System;
using System.IO;

// the replay file of the last race (Filepath) and its compressed form for upload/download (UploadPath)
public class Playback
{
    private static string Folder
    {
        get
        {
            // CreateDirectory does nothing if the folder exists; calling it on every read means
            // both paths always point into an existing folder.
            string folder = Path.Combine(UnityEngine.Application.persistentDataPath, "Replay");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public static string Filepath
    {
        get { return Path.Combine(Folder, "recode"); }
    }

    public static string UploadPath
    {
        get { return Path.Combine(Folder, "recode.z7"); }
    }
}
