/*
 * Runs the game from a console. Main sets the save folder, registers the scenes, loads the first
 * scene and then reads commands line by line until input ends or "quit" is given. Each line is
 * split at its first space into a command and an argument. Screen reports the scene, the current
 * menu, the texts of active roots and the paths of interactable buttons, in the form Click
 * expects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: Unity's part for the game's scripts. It registers the scenes (built in code), loads the
/// campaign (or the scene named after the save folder) and reads typed commands: click &lt;path&gt;, key &lt;KeyCode&gt;, wait &lt;seconds&gt;, screen, quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // For example, "save2 Menu" as arguments uses the full path of save2 and loads Menu; with
        // no arguments it uses ./save and Campaign.
        Host.DataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Directory.GetCurrentDirectory(), "save");
        Directory.CreateDirectory(Host.DataPath);
        Scenes.Register();
        Host.LoadScene(args.Length > 1 ? args[1] : "Campaign");
        Host.Wait(1f);
        Console.WriteLine("Commands: click <path>, key <KeyCode>, wait <seconds>, screen, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // "click Menus/Menu_Home" gives "click" and "Menus/Menu_Home"; a blank line gives "",
            // which the empty case ignores.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click":
                    Console.WriteLine(Host.Click(arg) ? "clicked " + arg : "no active button at " + arg);
                    // Each click and key is followed by a half-second Wait before the next line is
                    // read.
                    Host.Wait(0.5f);
                    break;
                case "key":
                    // The key name is matched case-insensitively, and a name outside KeyCode makes
                    // Enum.Parse throw.
                    Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                    Host.Wait(0.5f);
                    break;
                case "wait":
                    // The invariant culture makes "0.5" parse the same on any locale.
                    Host.Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                case "quit":
                    return 0;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        // End of input also returns 0, as quit does.
        return 0;
    }

    /// <summary>
    /// The current scene, the current menu and every active text of the scene with its path.
    /// </summary>
    public static string Screen()
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine("scene: " + Host.SceneName);
        var menus = Host.Roots.SelectMany(r => r.GetComponentsInChildren<AS.MenuSystem>()).ToList();
        // Only the first MenuSystem found is reported.
        if (menus.Count > 0 && menus[0].currentMenu != null)
        {
            sb.AppendLine("menu: " + menus[0].currentMenu.name);
        }
        foreach (GameObject root in Host.Roots.Where(r => r.activeSelf))
        {
            foreach (var text in root.GetComponentsInChildren<UnityEngine.UI.Text>())
            {
                // Empty texts are skipped, and line breaks print as " / " so each entry stays on
                // one line.
                if (!string.IsNullOrEmpty(text.text)) sb.AppendLine("  " + Scenes.PathOf(text.transform) + ": " + text.text.Replace("\n", " / "));
            }
            foreach (var text in root.GetComponentsInChildren<TextMesh>())
            {
                if (!string.IsNullOrEmpty(text.text)) sb.AppendLine("  " + Scenes.PathOf(text.transform) + ": " + text.text.Replace("\n", " / "));
            }
            foreach (var button in root.GetComponentsInChildren<UnityEngine.UI.Button>())
            {
                // Only interactable buttons are listed, with the same path that click takes.
                if (button.interactable) sb.AppendLine("  [button] " + Scenes.PathOf(button.transform));
            }
        }
        return sb.ToString();
    }
}
