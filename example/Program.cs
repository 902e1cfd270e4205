using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game on the engine stand-in. It loads a scene (the first
/// argument, default 0) and plays it from commands typed one a line, printing the screen after each.
/// </summary>
public static class Program
{
    private const string Help =
        "Commands, one a line:\n" +
        "  tap PATH      tap the object at a path of names from a scene root (Game/UI/Right)\n" +
        "  key NAME      press a key for one frame (Escape is the back button)\n" +
        "  wait SECONDS  let game time pass\n" +
        "  net on|off    switch the network\n" +
        "  help          this text\n" +
        "  quit          end (so does the end of input)";

    public static int Main(string[] args)
    {
        Scenes.Register();
        Application.identifier = Scenes.AppId;
        int scene = 0;
        if (args.Length > 0 && !int.TryParse(args[0], out scene))
        {
            Console.WriteLine("The first argument is a scene index: 0, 1 or 2.");
            return 1;
        }
        Player.LoadScene(scene);
        Player.Frame();
        PrintScreen();

        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string arg = words.Length > 1 ? words[1].Trim() : "";
            if (words[0] == "quit")
            {
                break;
            }
            string reply = Run(words[0], arg);
            if (reply.Length > 0)
            {
                Console.WriteLine(reply);
            }
            if (!Application.HasQuit)
            {
                PrintScreen();
            }
        }
        return 0;
    }

    /// <summary>Carries out one command; what it says back, if anything.</summary>
    private static string Run(string command, string arg)
    {
        switch (command)
        {
            case "tap":
                var target = Player.Find(arg);
                return target == null ? "No object at " + arg + "." : Player.Tap(target) ?? "";
            case "key":
                if (!Enum.TryParse(arg, true, out KeyCode key) || key == KeyCode.None)
                {
                    return "Unknown key " + arg + ". Keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode)));
                }
                Player.Press(key);
                return "";
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                {
                    return "wait takes a number of seconds.";
                }
                Player.Run(seconds);
                return "";
            case "net":
                if (arg != "on" && arg != "off")
                {
                    return "net takes on or off.";
                }
                Application.internetReachability = arg == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                return "";
            case "help":
                return Help;
            default:
                return "Unknown command " + command + ". Type help.";
        }
    }

    private static void PrintScreen()
    {
        Console.WriteLine("== screen at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s ==");
        Console.Write(Player.Screen());
    }
}
