/*
 * Drives the game from text commands. Boot snapshots every settable static field of the game's
 * assembly on its first call and restores that snapshot on each call. It then resets the engine,
 * registers the four scene builders, builds the intro checker, loads Menu and runs 0.2 seconds. Do
 * turns one command into a button click, a touch, a key press, time passing or an ad result, then
 * returns Screenshot. Screenshot lists what is active on screen and empties the engine log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scenes, runs frames and turns a player's commands into
/// input, then tells what the screen holds.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each static field mapped to the value it held when Boot first ran.
    /// </summary>
    static Dictionary<FieldInfo, object> statics;

    /// <summary>A fresh start: the game's statics as they were first, no saved settings, the menu loaded.</summary>
    public static void Boot()
    {
        if (statics == null)
        {
            // Generic type definitions are skipped because their statics can't be read, and const
            // and readonly fields are skipped because they can't be set. DeclaredOnly keeps each
            // field to its own type.
            statics = typeof(CharacterControl).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        }
        // Restores every captured static, so a second Boot starts from the same state as the
        // first.
        foreach (var s in statics) s.Key.SetValue(null, s.Value);
        Engine.Reset();
        Engine.scenes["Menu"] = Scenes.Menu;
        Engine.scenes["Loading"] = Scenes.Loading;
        Engine.scenes["GamePlay"] = Scenes.GamePlay;
        Engine.scenes["MultiPlayer"] = Scenes.MultiPlayer;
        Engine.Build(() => new GameObject("CheckIntro").AddComponent<CheckIntro>());
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Engine.Run(0.2f);
    }

    /// <summary>
    /// Offsets in screen pixels from the centre, where up is +y; for example "leftup" ends 300 left
    /// and 300 up.
    /// </summary>
    static readonly Dictionary<string, Vector3> Swipes = new Dictionary<string, Vector3>
    {
        { "left", new Vector3(-300, 0) }, { "right", new Vector3(300, 0) }, { "up", new Vector3(0, 300) },
        { "down", new Vector3(0, -300) }, { "leftup", new Vector3(-300, 300) }, { "rightup", new Vector3(300, 300) },
    };

    /// <summary>Runs one command of the player and returns what the screen then shows.</summary>
    public static string Do(string line)
    {
        // The line splits into at most two parts, so "click More coins" keeps "More coins" as one
        // button name.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1].Trim() : "";
        var center = new Vector3(Screen.width / 2, Screen.height / 2);
        switch (verb)
        {
            case "click":
                // Only a button that is active, enabled and interactable is found, so buttons on
                // hidden pages can't be clicked.
                var button = Active<Button>().FirstOrDefault(b => b.name == arg && b.interactable);
                if (button == null) return "no active button " + arg + "\n";
                button.onClick.Invoke();
                Engine.Run(0.1f);
                break;
            case "swipe":
                if (!Swipes.ContainsKey(arg)) return "swipe left|right|up|down|leftup|rightup\n";
                Touch(center, center + Swipes[arg]);
                break;
            case "tap":
                // Any argument other than "left" taps the right quarter; on an 800-wide screen
                // that means x = 200 for left and 600 otherwise.
                var at = new Vector3(arg == "left" ? Screen.width / 4 : Screen.width * 3 / 4, center.y);
                Touch(at, at);
                break;
            case "key":
                // The key name is matched without regard to case.
                if (!Enum.TryParse(arg, true, out KeyCode key)) return "no key " + arg + "\n";
                Input.PressKey(key);
                Engine.Step();
                break;
            case "wait":
                // Invariant culture parses "0.5" whatever the locale; an empty or unreadable
                // argument waits 1 second.
                Engine.Run(float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var s) ? s : 1);
                break;
            case "ad":
                // This sets the next ad's result; any argument other than skip or fail counts as
                // Finished.
                Advertisement.nextResult = arg == "skip" ? ShowResult.Skipped : arg == "fail" ? ShowResult.Failed : ShowResult.Finished;
                break;
            case "opponent":
                Scenes.Opponent(arg);
                Engine.Run(0.1f);
                break;
            default:
                // An unknown or empty verb returns this help and no screenshot.
                return "commands: click NAME, swipe DIR, tap left|right, key NAME, wait SECONDS, ad skip|fail, opponent DIR\n";
        }
        return Screenshot();
    }

    /// <summary>
    /// Plays a touch over three frames: press at from, move to the midpoint, then release at to. A
    /// tap passes the same point twice.
    /// </summary>
    static void Touch(Vector3 from, Vector3 to)
    {
        Input.Touch(from, true);
        Engine.Step();
        Input.Touch(Vector3.Lerp(from, to, 0.5f), true);
        Engine.Step();
        Input.Touch(to, false);
        Engine.Run(0.1f);
    }

    static IEnumerable<T> Active<T>() where T : Behaviour
    {
        return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).Where(c => c.enabled);
    }

    public static string Screenshot()
    {
        // Empty texts are left out, and only Filled images count as bars, shown to two decimals,
        // such as "Health 0.50".
        var text = "scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + "\n"
            + "buttons: " + string.Join(", ", Active<Button>().Select(b => b.name)) + "\n"
            + "texts: " + string.Join(", ", Active<Text>().Where(t => t.text != "").Select(t => t.name + "=" + t.text)) + "\n"
            + "bars: " + string.Join(", ", Active<Image>().Where(i => i.type == Image.Type.Filled).Select(i => i.name + " " + i.fillAmount.ToString("0.00"))) + "\n"
            + "effects: " + string.Join(", ", Active<ParticleSystem>().Select(p => p.name)) + "\n";
        foreach (var l in Engine.log) text += "log: " + l + "\n";
        // The log is cleared so each entry is reported once.
        Engine.log.Clear();
        return text;
    }
}
