/*
 * Drives the game from the console: Start resets EngineLoop, registers the scene builders, loads
 * TitleScene and advances one fixed step, and Main then feeds each typed line to Run until
 * EngineLoop.QuitRequested is set or input ends. Run looks a name up among active objects, invokes
 * the matching Button, PointerEvents or Toggle, then advances one more fixed step. Show reads the
 * same active list, so a hidden object can be neither tapped nor listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, loads TitleScene and plays from typed commands, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        Console.WriteLine("명령: tap NAME [N] | down NAME | up NAME | toggle NAME | wait SECONDS | show | quit");
        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
    }

    public static void Start()
    {
        EngineLoop.Reset();
        Scenes.Register();
        EngineLoop.LoadNow("TitleScene");
        EngineLoop.Step(EngineLoop.FixedStep);
    }

    // Runs one typed command; gives what it has to say.
    public static string Run(string line)
    {
        // Empty entries are dropped, so extra spaces between words are ignored; a blank line
        // returns an empty string without stepping.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                // The optional third word picks the Nth active match counting from 1, so tap
                // StartButton 2 skips the first one; a word that is not a number makes int.Parse
                // throw.
                Button button = Find<Button>(name, words.Length > 2 ? int.Parse(words[2]) : 1);
                if (button == null) return "버튼 없음: " + name;
                button.onClick.Invoke();
                break;
            case "down":
            case "up":
                PointerEvents pointer = Find<PointerEvents>(name, 1);
                if (pointer == null) return "버튼 없음: " + name;
                (words[0] == "down" ? pointer.down : pointer.up).Invoke();
                break;
            case "toggle":
                Toggle toggle = Find<Toggle>(name, 1);
                if (toggle == null) return "토글 없음: " + name;
                // Only ever sets isOn to true; no command turns a toggle off.
                toggle.isOn = true;
                break;
            case "wait":
                // Parsed with the invariant culture, so 0.5 is read with a dot in any locale; wait
                // returns before the single step below.
                EngineLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
            case "quit":
                UnityEngine.Application.Quit();
                return "";
            default:
                return "모르는 명령: " + words[0];
        }
        // Each tap, down, up or toggle is followed by one fixed step; wait, show, quit and unknown
        // commands return before reaching here.
        EngineLoop.Step(EngineLoop.FixedStep);
        return "";
    }

    private static T Find<T>(string name, int nth)
    {
        // Skips nth-1 exact-name matches that carry T; too few matches give null, which callers
        // report as not found.
        return Active().Where(o => o.name == name).Select(o => o.GetComponent<T>()).Where(c => c != null).Skip(nth - 1).FirstOrDefault();
    }

    private static IEnumerable<GameObject> Active()
    {
        return EngineLoop.Objects.Where(o => o.activeInHierarchy).ToList();
    }

    // The scene's name, its active buttons and its visible texts and gauges.
    public static string Show()
    {
        StringBuilder sb = new StringBuilder("[" + EngineLoop.SceneName + "]\n");
        List<GameObject> active = Active().ToList();
        sb.Append("버튼: ").AppendLine(string.Join(", ", active.Where(o => o.GetComponent<Button>() != null || o.GetComponent<PointerEvents>() != null).Select(o => o.name)));
        sb.Append("토글: ").AppendLine(string.Join(", ", active.Select(o => o.GetComponent<Toggle>()).Where(t => t != null).Select(t => t.name + (t.isOn ? "(켜짐)" : ""))));
        foreach (GameObject o in active)
        {
            string text = o.GetComponent<Text>()?.text ?? o.GetComponent<TMP_Text>()?.text;
            if (!string.IsNullOrEmpty(text)) sb.AppendLine("  " + o.name + ": " + text.Replace("\n", " / "));
            Image image = o.GetComponent<Image>();
            // Only images whose names end in Gage are listed as gauges; a fillAmount of 0.35
            // prints as 35%.
            if (image != null && o.name.EndsWith("Gage")) sb.AppendLine("  " + o.name + ": " + (image.fillAmount * 100).ToString("F0") + "%");
        }
        return sb.ToString().TrimEnd();
    }
}

/// <summary>
/// A button that is pressed and released (the editor's pointer-down and pointer-up events).
/// </summary>
public class PointerEvents : MonoBehaviour
{
    public UnityEvent down = new UnityEvent();
    public UnityEvent up = new UnityEvent();
}
