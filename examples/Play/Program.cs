/*
 * Reads commands from standard input until it ends and drives Host with them. Each line that is
 * not blank and does not start with # is echoed, then split into a lowercase verb, a name and, for
 * timed verbs, a trailing number. The command is checked, run, and followed by the Host.Show
 * report. A command that fails its checks prints a message, leaves the game as it was and prints
 * no report. seed and lang both restart the game through Host.Setup, each keeping the other's last
 * value.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's start: sets up the main menu, then plays the commands read from standard input, one a
/// line, printing each command and what the player sees after it.
/// </summary>
public static class Program
{
    const string Usage = "commands: tap NAME | hold NAME SECONDS | key KEY SECONDS | wait SECONDS | show | seed N | lang zh|en | scene NAME";

    public static int Main()
    {
        int seed = 1;
        string lang = "en";
        Host.Setup(seed, lang);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string verb = words[0].ToLowerInvariant();
            // The name is everything between the verb and the trailing number, if any.
            string rest = line.Substring(words[0].Length).Trim();
            string name = rest;
            float seconds = 0;
            if (verb == "hold" || verb == "key" || verb == "wait" || verb == "seed")
            {
                // The number is the last space-separated word: for "hold Left Button 1.5" the name
                // is "Left Button" and seconds is 1.5; for "wait 2" no space is found, the name
                // stays empty and all of "2" is parsed.
                int space = rest.LastIndexOf(' ');
                name = space < 0 ? "" : rest.Substring(0, space).Trim();
                if (!float.TryParse(rest.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)
                    || (verb != "wait" && verb != "seed" && name.Length == 0))
                {
                    Console.WriteLine(Usage);
                    continue;
                }
            }
            KeyCode key = KeyCode.None;
            if (verb == "key" && !Enum.TryParse(name, true, out key))
            {
                Console.WriteLine("unknown key " + name);
                continue;
            }
            if (verb == "scene" && !Application.CanStreamedLevelBeLoaded(name))
            {
                Console.WriteLine("unknown scene " + name);
                continue;
            }
            switch (verb)
            {
                case "tap":
                    Host.Tap(name);
                    break;
                case "hold":
                    Host.Hold(name, seconds);
                    break;
                case "key":
                    // Passes the parsed enum's own name, so "key leftarrow 1" reaches Host.Key as
                    // LeftArrow.
                    Host.Key(key.ToString(), seconds);
                    break;
                case "wait":
                    Host.Wait(seconds);
                    break;
                case "show":
                    break;
                case "seed":
                    // The cast truncates, so "seed 3.7" restarts the game with seed 3.
                    seed = (int)seconds;
                    Host.Setup(seed, lang);
                    break;
                case "lang":
                    // Only an exact lowercase zh chooses Chinese; anything else, including no word
                    // at all, gives English.
                    lang = rest == "zh" ? "zh" : "en";
                    Host.Setup(seed, lang);
                    break;
                case "scene":
                    Host.OpenScene(name);
                    break;
                default:
                    Console.WriteLine(Usage);
                    continue;
            }
            Console.Write(Host.Show());
        }
        return 0;
    }
}
