// The host: Unity's part for the game's scripts. It builds the scenes, loads Splash and runs one
// typed command a line (standard input; a file can be piped in) until end of input or quit.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string root = FindRepo(Directory.GetCurrentDirectory()) ?? FindRepo(AppContext.BaseDirectory);
        if (root == null)
        {
            Console.Error.WriteLine("cannot find the folder holding src/Game.csproj");
            return 1;
        }
        Application.dataPath = Path.Combine(root, "src");
        Scenes.Register();
        Engine.LoadScene("Splash");
        Console.WriteLine("host: scene " + Engine.ActiveScene + " loaded; type help for the commands");

        Commands commands = new Commands(Console.Out);
        bool echo = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (echo && line.Trim().Length > 0)
                Console.WriteLine("> " + line.Trim());
            if (!commands.Run(line))
                break;
        }
        return 0;
    }

    /// <summary>The nearest folder, from dir upwards, that holds src/Game.csproj.</summary>
    public static string FindRepo(string dir)
    {
        for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj")))
                return d.FullName;
        }
        return null;
    }
}
