/*
 * Runs the game without a player window. Main takes an optional platform, registers the scene
 * builders, queues scene 0 and runs one frame so the menu exists. It then hands each line of
 * standard input to Commands.Run until input ends or Engine.Quit is set. Run picks an action by
 * the first word and drives the engine through input, messages, sliders, contacts, field writes,
 * saved prefs and waiting. Each line ends with Engine.FlushLog, so what the game logged prints
 * after the command that caused it, and a failed command prints one "cannot" line instead of
 * stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the engine would: loads scene 0, then plays the player's commands from
/// standard input, a line at a time, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int platform = Array.IndexOf(args, "--platform");
        if (platform >= 0)
        {
            // The word after --platform must name a RuntimePlatform value exactly, as in
            // "--platform IPhonePlayer". It is set before any scene is built, so scripts see it
            // from their first frame.
            Application.platform = Enum.Parse<RuntimePlatform>(args[platform + 1]);
        }
        Scenes.Register();
        // LoadScene only queues the load; the frame run next is what builds scene 0 before the
        // first command is read.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.FlushLog();
        // Engine.Quit is tested before each read, so after a command that quits the game no
        // further line is consumed.
        for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;)
        {
            Commands.Run(line);
        }
    }
}

/// <summary>The player's input, one command a line; see the README.</summary>
public static class Commands
{
    /// <summary>
    /// Maps a contact command to the message name passed to Engine.Contact; for example "hit A B"
    /// uses OnCollisionEnter.
    /// </summary>
    static readonly Dictionary<string, string> contacts = new Dictionary<string, string>
    {
        ["touch"] = "OnTriggerEnter", ["leave"] = "OnTriggerExit", ["hit"] = "OnCollisionEnter", ["stay"] = "OnCollisionStay",
    };

    public static void Run(string line)
    {
        // Runs of spaces give no empty words, and a blank line gives no words at all, which the
        // switch sends to the do-nothing case.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "":
                    break;
                case "click":
                    // The form is "click <object> <message> [number]": an optional third word is
                    // parsed as an int and passed as the message argument, otherwise null is
                    // passed.
                    Find(w[1]).SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
                    break;
                case "press":
                    Input.Press(string.Join(" ", w.Skip(1)));
                    break;
                case "release":
                    Input.Release(string.Join(" ", w.Skip(1)));
                    break;
                case "joystick":
                    Input.Connect(w[1] == "on");
                    break;
                case "slide":
                    // The slider clamps to 0..1 and calls its onValueChanged only when the value
                    // changes, so sliding to the current value does nothing.
                    Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
                    break;
                case "touch":
                case "leave":
                case "hit":
                case "stay":
                    if (!Engine.Contact(contacts[w[0]], Find(w[1]), Find(w[2])))
                        Console.WriteLine("no contact: both need a collider");
                    break;
                case "wait":
                    Engine.Run(Number(w[1]));
                    break;
                case "set":
                    Set(Find(w[1]), w[2], w[3]);
                    break;
                case "pref":
                    if (w.Length > 2)
                        PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                    else
                        Console.WriteLine(w[1] + " = " + PlayerPrefs.GetInt(w[1]));
                    break;
                case "show":
                    Console.WriteLine("time scale " + Figure(Time.timeScale) + ", volume " + Figure(AudioListener.volume) + ", quality " + QualitySettings.GetQualityLevel() + ", skybox " + RenderSettings.skybox?.name);
                    // The roots are copied to a list before printing; inactive roots are skipped,
                    // and Show walks down from each one.
                    foreach (GameObject o in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf).ToList())
                        Show(o, "");
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            // Only these four exception types are handled here; the message is printed and the
            // loop goes on, while any other exception leaves Run and ends Main.
            Console.WriteLine("cannot " + line + ": " + e.Message);
        }
        Engine.FlushLog();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Rounded to two decimals, with a point as the decimal mark.</summary>
    static string Figure(float f) => (Math.Round(f, 2) + 0).ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Figures(1, -0.004f, 2.5f) gives "(1, 0, 2.5)": -0.004 rounds to -0, and Figure's added 0
    /// makes it print as 0.
    /// </summary>
    static string Figures(params float[] f) => "(" + string.Join(", ", f.Select(Figure)) + ")";

    /// <summary>
    /// A null result becomes an ArgumentException, which Run reports as a failed command.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>As the Inspector does: a public field of a script, or the position "x,y,z" of the Transform.</summary>
    static void Set(GameObject o, string member, string value)
    {
        // The value is "x,y,z" with no spaces, as in "set <object> position 1,0,2.5", because Run
        // splits the line on spaces.
        if (member == "position")
        {
            float[] xyz = value.Split(',').Select(Number).ToArray();
            o.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
            return;
        }
        foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
        {
            // GetField finds public fields only, by exact name; the first script on the object
            // that has one gets the value, and no later script is tried.
            var field = script.GetType().GetField(member);
            if (field != null)
            {
                // The text is converted to the field's type with invariant culture, so "2.5"
                // becomes a float and "true" a bool.
                field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        throw new ArgumentException("no field " + member);
    }

    /// <summary>The active objects as a tree, each with its position and what its components show.</summary>
    static void Show(GameObject o, string indent)
    {
        Vector3 p = o.transform.position;
        // Each component gives at most one part, from the first arm it matches; the Transform
        // shows only a non-zero position, and anything else unmatched gives an empty string.
        var parts = o.GetComponents<Component>().Select(c => c switch
        {
            Transform when p.x != 0 || p.y != 0 || p.z != 0 => " at " + Figures(p.x, p.y, p.z),
            Text t => " \"" + t.text + "\"",
            Scrollbar s => " size=" + s.size.ToString(CultureInfo.InvariantCulture),
            Renderer r => " material=" + r.material?.name,
            Collider { isTrigger: true } => " trigger",
            AudioSource a => (a.isPlaying ? " playing" : "") + (a.enabled ? "" : " (AudioSource disabled)"),
            Light l => " color=" + Figures(l.color.r, l.color.g, l.color.b),
            MonoBehaviour m when !m.enabled => " (" + m.GetType().Name + " disabled)",
            _ => "",
        });
        Console.WriteLine(indent + o.name + string.Concat(parts));
        for (int i = 0; i < o.transform.childCount; i++)
        {
            // Inactive children are skipped together with everything under them, and each level
            // down adds two spaces of indent.
            if (o.transform.GetChild(i).gameObject.activeSelf)
                Show(o.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
