/*
 * Drives the game from standard input: it opens the saved preferences, registers the scene builder
 * and loads Menu, then reads commands until input ends and saves the preferences once at the end.
 * Each non-blank line is echoed, split on spaces and handed to Run, which picks an action by verb
 * and word count; a failing command prints its message and the loop goes on. Time passes only when
 * a command runs Host.Frame, so a key press waits for the frame of a later click, wait or load.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example host: plays the game's scenes (Scenes) on the engine stand-in, one typed command a line.
/// The optional argument names the PlayerPrefs file, read at start and written at exit.
/// </summary>
public static class Program
{
    const float FrameSeconds = 0.02f;

    public static void Main(string[] args)
    {
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        Scenes.Install();
        Load("Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries makes runs of spaces act as one, so a line of only spaces is
            // skipped before it is echoed.
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(w);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }

    static void Run(string[] w)
    {
        // The key joins the verb and the word count, so "click Store_Manager Buy 2" matches
        // click/4 and passes 2 as an int; a known verb with the wrong number of words falls to
        // default.
        switch (w[0] + "/" + w.Length)
        {
            case "load/2": Load(w[1]); break;
            case "click/3": Find(w[1]).SendMessage(w[2]); Host.Frame(FrameSeconds); break;
            case "click/4": Find(w[1]).SendMessage(w[2], int.Parse(w[3])); Host.Frame(FrameSeconds); break;
            case "key/2": Host.PressKey(Enum.Parse<KeyCode>(w[1])); break;
            case "slide/3": Find(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
            case "touch/3": Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>()); break;
            case "set/3": Set(w[1], w[2]); break;
            // Seconds become whole frames: "wait 1" runs 1 / 0.02 = 50 frames, and zero or a
            // negative number runs none.
            case "wait/2": for (int i = (int)Math.Round(Number(w[1]) / FrameSeconds); i > 0; i--) Host.Frame(FrameSeconds); break;
            case "show/1": Show(); break;
            default: Console.WriteLine("unknown command; use load, click, key, slide, touch, set, wait or show"); break;
        }
    }

    /// <summary>Loads a scene as Application.LoadLevel does and runs its first frame.</summary>
    static void Load(string scene)
    {
        // LoadLevel builds the scene and runs Awake on its active objects; the frame after it runs
        // Start and the first Update.
        Application.LoadLevel(scene);
        Host.Frame(FrameSeconds);
    }

    /// <summary>
    /// Only active objects are found, and a missing one throws, which Main prints as an error.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Sets a public static of a game script, standing for the scripts that are not part of this code.</summary>
    static void Set(string classField, string value)
    {
        var parts = classField.Split('.');
        // The type is looked up in the game scripts' assembly and GetField finds only public
        // fields; "set HeliController.isPlane_hitted true" converts the text to bool true.
        var field = typeof(Game_Manager).Assembly.GetType(parts[0])?.GetField(parts.Last());
        if (parts.Length != 2 || field == null || !field.IsStatic) throw new ArgumentException("no static field " + classField);
        field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ":");
        foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var text = t.GetComponent<Text>();
            var slider = t.GetComponent<Slider>();
            // An object counts as turned once |w| drops below 0.9999, which is a turn of more than
            // about 1.6 degrees (2 × acos 0.9999 ≈ 0.028 rad).
            Console.WriteLine("  " + t.gameObject.name
                + (text != null ? " \"" + text.text + "\"" : "")
                + (slider != null ? " value " + slider.value.ToString(CultureInfo.InvariantCulture) : "")
                + (t.localRotation.w < 0.9999f && t.localRotation.w > -0.9999f ? " turned " + t.localRotation : ""));
        }
        // Only playing sources on active objects are listed, and muted ones still count as
        // playing.
        var sounds = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name + (a.mute ? " (muted)" : ""));
        Console.WriteLine("sounds playing: " + string.Join(", ", sounds));
        Console.WriteLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
    }
}
