// Stand-in for the game's online server: the settings and data it is given at its start.
using System.Collections.Generic;
using System.IO;
using fastJSON;

public class ServerSettings
{
    // the answer of smsSupport
    public bool smsSupport = true;
    // names of the players the server marks black (status -1)
    public List<string> blackUsers = new List<string>();
    // the award matches offered, with their AI rivals and prizes
    public List<ServerMatch> matches = new List<ServerMatch>();

    public static ServerSettings Load(string file)
    {
        if (file == null)
        {
            return new ServerSettings();
        }
        return JSON.ToObject<ServerSettings>(File.ReadAllText(file), new JSONParameters());
    }
}
