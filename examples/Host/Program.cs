// The host: plays Unity's part (see DESIGN.md "The host"). Reads commands from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        GameHost.Start();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(GameHost.Execute(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }
}
