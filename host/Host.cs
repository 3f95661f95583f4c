using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player program: loads the first scene, runs the engine stand-in's frames and turns typed
/// commands into a player's taps, one command a line.
/// </summary>
public class Host
{
    /// <summary>
    /// Fixed frame step: "wait 1" runs Math.Round(1 / FrameTime) = 30 frames, and "wait 0.01"
    /// rounds to none.
    /// </summary>
    public const float FrameTime = 1f / 30;
    readonly TextWriter output;
    readonly Scenes scenes = new Scenes();

    public Host(TextWriter output)
    {
        this.output = output;
        Scene.Reset();
        Screen.SetResolution(1920, 1080, true);
        UnityEngine.SceneManagement.SceneManager.LoadScene("openscene");
    }

    public static void Main()
    {
        var host = new Host(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line)) { }
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Run(string line)
    {
        // Splitting at most once keeps spaces in the argument, so "click Slider (1)" looks up the
        // name "Slider (1)". A blank line gives the empty verb, which does nothing.
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "": break;
            case "click": case "down": case "up": case "enter": case "exit":
                if (!(Find(arg) is GameObject go)) break;
                // Handlers run from a copied array, so one that wires more actions to this event
                // cannot break the loop. Several handlers run in the order Scenes added them.
                if (scenes.Handlers(go, words[0]).Count == 0) output.WriteLine($"{arg} has no {words[0]} handler");
                else foreach (var handler in scenes.Handlers(go, words[0]).ToArray()) handler();
                break;
            case "slide":
                // The number follows the last space and the name is everything before it, so
                // "slide Slider (1) 0.5" sets "Slider (1)" to 0.5.
                int cut = arg.LastIndexOf(' ');
                string name = cut < 0 ? arg : arg.Substring(0, cut);
                if (!(Find(name) is GameObject slid)) break;
                if (slid.GetComponent<Slider>() == null) output.WriteLine($"{name} has no slider");
                else slid.GetComponent<Slider>().value = Number(arg.Substring(cut + 1));
                break;
            case "touch":
                var xy = arg.Split(' ').Select(Number).ToArray();
                Input.Tap(new Vector2(xy[0], xy[1]));
                break;
            case "wait":
                // Rounds the seconds to whole frames ("wait 0.5" is 15) and stops early once a
                // frame requests a quit, so no frame runs after it.
                for (int n = (int)Math.Round(Number(arg) / FrameTime); n > 0 && !Application.quitRequested; n--)
                    Scene.Frame(FrameTime);
                break;
            case "screen":
                var wh = arg.Split(' ').Select(int.Parse).ToArray();
                Screen.SetResolution(wh[0], wh[1], true);
                break;
            case "show":
                Show(arg);
                break;
            case "tag":
                var tagged = GameObject.FindGameObjectsWithTag(arg);
                output.WriteLine($"{tagged.Length} tagged {arg}: {string.Join(", ", tagged.Select(t => t.name))}");
                break;
            default:
                output.WriteLine($"unknown command: {words[0]}");
                break;
        }
        // Checked after every command, so a handler or frame that quits ends the session right
        // after it and prints "quit".
        if (!Application.quitRequested) return true;
        output.WriteLine("quit");
        return false;
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same under any machine locale. Text that is
    /// not a number throws FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>The active object of that name, or null after saying there is none.</summary>
    GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) output.WriteLine($"no active object named {name}");
        return go;
    }

    void Show(string name)
    {
        if (!(Find(name) is GameObject go)) return;
        var t = go.transform;
        output.WriteLine($"{go.name} active {go.activeInHierarchy} tag {go.tag}");
        output.WriteLine($"  position {t.position} localScale {t.localScale} eulerAngles {t.eulerAngles}");
        if (t is RectTransform rt) output.WriteLine($"  sizeDelta {rt.sizeDelta} anchoredPosition {rt.anchoredPosition}");
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Engine parts print the fields a player notices. Any other component, such as a game
            // script, prints its public instance fields declared outside the engine's assembly, so
            // inherited fields like enabled are left out.
            string parts = c switch
            {
                Image i => $"color {i.color} sprite {Say(i.sprite)} fillAmount {Say(i.fillAmount)} material {Say(i.material)}",
                Text x => $"text \"{x.text}\" color {x.color}",
                Slider s => $"value {Say(s.value)}",
                AudioSource a => $"clip {Say(a.clip)} volume {Say(a.volume)} isPlaying {a.isPlaying}",
                SpriteRenderer r => $"color {r.color}",
                Animator an => string.Join(" ", an.Integers.Select(p => $"{p.Key} {p.Value}")),
                _ => string.Join(" ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
                        .Where(f => f.DeclaringType.Assembly != typeof(Component).Assembly)
                        .Select(f => $"{f.Name}={Say(f.GetValue(c))}")),
            };
            if (c is Behaviour b && !b.enabled) parts = "(disabled) " + parts;
            output.WriteLine($"  {c.GetType().Name}: {parts}");
        }
    }

    /// <summary>
    /// Cases are tried in order: Material comes before the general engine Object, and a destroyed
    /// object prints "null" through its bool conversion. Floats keep at most three decimals, so 1/3
    /// gives 0.333 and 2 gives 2.
    /// </summary>
    static string Say(object value) => value switch
    {
        null => "null",
        float f => f.ToString("0.###", CultureInfo.InvariantCulture),
        string s => $"\"{s}\"",
        Material m => $"{m.name}[{string.Join(" ", m.Colors.Select(p => $"{p.Key} {p.Value}"))}]",
        UnityEngine.Object o => o ? o.name : "null",
        Array a => "[" + string.Join(", ", a.Cast<object>().Select(Say)) + "]",
        _ => value.ToString(),
    };
}
