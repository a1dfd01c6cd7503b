using System;

/// <summary>
/// Starts the game as the Unity player would: `dotnet run --project example [-- PREFS_FILE]`, then
/// one command a line on standard input until it ends or the game quits.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
