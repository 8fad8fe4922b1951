using System;
using System.Linq;

// Starts the game: dotnet run --project example -- [save file] [--touch], then one command a line.
public static class Program
{
    public static void Main(string[] args)
    {
        var save = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "game.save";
        var host = new Host(save, args.Contains("--touch"));
        host.Frames(1);
        host.Show();
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
        if (host.Quit) Console.WriteLine("the game quit");
    }
}
