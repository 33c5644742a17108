// The host's part: starts at Splash and runs one typed command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public static void Main()
    {
        // Scenes register before Play, since Play looks up the builder by name in Host.scenes.
        Scenes.Register();
        Host.Play("Splash");
        string line;
        // Reading stops at the end of input, when the game quits, or when a command ends the run.
        while (!Host.quit && (line = Console.ReadLine()) != null && Do(line))
        {
        }
    }

    // Runs one command; false once the run ends.
    public static bool Do(string line)
    {
        // The line is split at its first space only: "press Next Battle" gives press and the
        // argument Next Battle, and an empty line gives one empty word, which does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        float seconds;
        switch (words[0])
        {
            case "press":
                Press(arg);
                break;
            case "click":
                Host.Frame(0);
                break;
            case "rclick":
                Host.Frame(1);
                break;
            case "key":
                // The name is checked against KeyCode first because Enum.Parse throws on an
                // unknown name; None is refused since Frame takes it as no key.
                if (arg != "None" && Enum.GetNames(typeof(KeyCode)).Contains(arg))
                {
                    Host.Frame(-1, Enum.Parse<KeyCode>(arg));
                }
                else
                {
                    Console.WriteLine("unknown key: " + arg);
                }
                break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
                {
                    // The frame count is the seconds over the frame time, rounded to a whole
                    // number; the loop also stops as soon as a frame quits the game.
                    for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Host.quit; i++)
                    {
                        Host.Frame();
                    }
                }
                else
                {
                    Console.WriteLine("wait takes seconds, not: " + arg);
                }
                break;
            case "show":
                Screen.Show();
                break;
            case "load":
                if (Host.scenes.ContainsKey(arg))
                {
                    Host.Play(arg);
                }
                else
                {
                    Console.WriteLine("unknown scene: " + arg);
                }
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        // A command that quits the game, such as pressing a quit button, ends the run here as
        // well.
        return !Host.quit;
    }

    // Clicks the button of that name if it is on screen, then runs one frame.
    static void Press(string name)
    {
        // Only buttons on active objects count, and when two share a name the first in Host's
        // object list wins.
        Button button = Host.Live().Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == name);
        if (button == null)
        {
            Console.WriteLine("no button on screen: " + name);
            return;
        }
        // The click goes through Safe, so an exception in the handler is printed and play goes on;
        // the frame after it lets any objects the click showed start.
        Host.Safe(button.onClick);
        Host.Frame();
    }
}
