/*
 * Reads commands from standard input, one a line, drives the scene with them until input ends,
 * then quits the engine. Run takes the first word as the command and the second as an object name
 * or argument. It picks the first case whose guard holds, so a command whose object or argument
 * does not fit falls through to the unknown-command message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene and plays it from typed commands, one a line. At the end of input it
/// quits as Unity does.
/// </summary>
public static class Program
{
    static readonly string[] panels = { "TitleUI", "SettingsPopup", "SelectionUI", "GameplayUI", "ActionsPanel", "Dialog", "LevelCompleteUI" };

    public static void Main()
    {
        Scene.Load("PlayerPrefs.txt");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
        Engine.Quit();
    }

    /// <summary>Runs one command; see the README.</summary>
    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so a doubled space changes nothing; a line of
        // only spaces gives no words and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string arg = words.Length > 1 ? words[1] : "";
        GameObject target = GameObject.Find(arg);
        switch (words[0])
        {
            case "click" when target != null && words.Length > 2:
                // The optional fourth word goes to the method as its one argument, and null
                // without it: "click NativeMediation ShowNativeToast hello" passes "hello".
                target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            // Only the first active object tagged Player, in creation order, acts as the farmer,
            // which is the farmer of the first active level.
            case "touch" when target != null && FindActive(o => o.CompareTag("Player"))?.GetComponent<Collider>() is Collider farmer:
                target.SendMessage("OnTriggerEnter", farmer);
                break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.Wait(seconds);
                break;
            // This overload is case-sensitive and also accepts a number, so both "Escape" and "1"
            // give KeyCode.Escape.
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Engine.PressKey(key);
                break;
            case "pause" when bool.TryParse(arg, out bool paused):
                Engine.SendToAll("OnApplicationPause", paused);
                break;
            case "focus" when bool.TryParse(arg, out bool focused):
                Engine.SendToAll("OnApplicationFocus", focused);
                break;
            case "show" when words.Length == 1:
                Show();
                break;
            // When the lookup misses, the name is searched among all scene objects, inactive ones
            // included, so a hidden panel is still reported as inactive.
            case "show" when (target ?? Engine.objects.FirstOrDefault(o => o.name == arg)) is GameObject shown:
                Console.WriteLine(shown.name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + ", position " + shown.transform.position + ", rotation " + shown.transform.rotation.eulerAngles);
                break;
            default:
                Console.WriteLine("unknown command or object: " + line);
                break;
        }
    }

    static GameObject FindActive(Func<GameObject, bool> match)
    {
        return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && match(o));
    }

    static void Show()
    {
        Console.WriteLine("open: " + string.Join(", ", panels.Where(p => GameObject.Find(p) != null)));
        // Level10 matches the prefix as well; only the first active root counts.
        Console.WriteLine("level: " + FindActive(o => o.name.StartsWith("Level") && o.transform.parent == null)?.name);
        Console.WriteLine("HUD camera: " + (GameObject.Find("HUDCamera") != null ? "on" : "off"));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.name + ": " + text.text);
        }
        foreach (UILevel button in UnityEngine.Object.FindObjectsOfType<UILevel>())
        {
            Console.WriteLine(button.name + ": " + (button.lockedCover.activeSelf ? "locked" : "stars " + string.Join(" ", new[] { button.star1, button.star2, button.star3 }.Select(s => s.sprite?.name))));
        }
        Console.WriteLine("saved: " + (File.Exists(PlayerPrefs.path) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.path)) : ""));
    }
}
