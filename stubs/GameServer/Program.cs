// Stand-in for the game's online server: console start (GameServer [settings.json]), runs until stopped.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        using (GameServerApp.Start(args.Length > 0 ? args[0] : null))
        {
            Console.WriteLine("GameServer listening on " + GameServer.Host + " (9814, 8666, 8664); Ctrl+C stops it");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
