// Stand-in for the game's online server: starts it in this process (tests) or from Program (console).
using System;

public static class GameServerApp
{
    // settingsFile: JSON of ServerSettings (smsSupport, blackUsers, matches); null for the defaults
    public static IDisposable Start(string settingsFile = null)
    {
        GameServer server = new GameServer(ServerSettings.Load(settingsFile));
        server.Start();
        return server;
    }
}
