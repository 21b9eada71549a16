// The player: does the engine's part for the game and no more. It registers one builder per scene
// name (Scenes.cs), loads "Main" and reads typed commands, one a line, from standard input:
//   wait S | click NAME | key NAME | set NAME VALUE | show [NAME] | prefs | quit
// NAME is an object's name, or NAME:N for its N-th active match. Options: --debug (a debug build,
// so the debug panel loads) and --prefs FILE (where PlayerPrefs are kept).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Views;

public sealed class Player
{
    public const float FrameStep = 0.05f;

    public Player(bool debug = false, string prefsFile = null)
    {
        Engine.Reset();
        Engine.IsDebugBuild = debug;
        Engine.PrefsFile = prefsFile;
        Scenes.Register();
    }

    public static int Main(string[] args)
    {
        int prefsAt = Array.IndexOf(args, "--prefs");
        var player = new Player(args.Contains("--debug"), prefsAt >= 0 && prefsAt + 1 < args.Length ? args[prefsAt + 1] : "player.prefs");
        player.Boot();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
            {
                break;
            }
            Console.Write(player.Execute(line));
        }
        return 0;
    }

    /// <summary>Loads the first scene, as the engine does at start.</summary>
    public void Boot()
    {
        Application.LoadLevelAdditive("Main");
        Engine.Step(0);
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        string argument = words.Length > 1 ? words[1] : null;
        try
        {
            return Execute(words[0], argument, words.Length > 2 ? words[2] : "0");
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            return "bad argument for " + words[0] + ": " + e.Message + "\n";
        }
    }

    private string Execute(string command, string argument, string value)
    {
        switch (command)
        {
            case "wait":
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture), FrameStep);
                return string.Empty;
            case "click":
                return Click(argument);
            case "key":
                Engine.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
                Engine.Step(FrameStep);
                return string.Empty;
            case "set":
                return SetSlider(argument, value);
            case "show":
                return Show(argument);
            case "prefs":
                return string.Concat(PlayerPrefs.All.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture) + "\n"));
            default:
                return "unknown command: " + command + "\n";
        }
    }

    /// <summary>NAME, or NAME:N for the N-th active object of that name (1 first).</summary>
    public GameObject Find(string name)
    {
        int index = 1;
        int colon = name.LastIndexOf(':');
        if (colon > 0 && int.TryParse(name.Substring(colon + 1), out int n))
        {
            index = n;
            name = name.Substring(0, colon);
        }
        return Engine.AllObjects().Where(g => g.activeInHierarchy && g.name == name).Skip(index - 1).FirstOrDefault();
    }

    /// <summary>
    /// A Button on the object is pressed when it is interactable, a Toggle is switched; any other
    /// object is touched (OnMouseDown, then OnMouseUp), inside the next frame, after its pending
    /// Starts.
    /// </summary>
    public string Click(string name)
    {
        var target = name == null ? null : Find(name);
        if (target == null)
        {
            return "no active object " + name + "\n";
        }
        var button = target.GetComponent<Button>();
        var toggle = target.GetComponent<Toggle>();
        string result = string.Empty;
        Engine.Step(FrameStep, () =>
        {
            if (button != null)
            {
                if (button.isActiveAndEnabled && button.interactable)
                {
                    button.onClick.Invoke();
                }
                else
                {
                    result = name + " is not interactable\n";
                }
            }
            else if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
            }
            else
            {
                target.SendMessage("OnMouseDown");
                target.SendMessage("OnMouseUp");
            }
        });
        return result;
    }

    private string SetSlider(string name, string value)
    {
        var slider = name == null ? null : Find(name)?.GetComponent<Slider>();
        if (slider == null)
        {
            return "no slider " + name + "\n";
        }
        float parsed = float.Parse(value, CultureInfo.InvariantCulture);
        Engine.Step(FrameStep, () => slider.value = parsed);
        return string.Empty;
    }

    /// <summary>The active hierarchy (or one object's) with what each object shows.</summary>
    public string Show(string name = null)
    {
        var text = new StringBuilder();
        var roots = name == null ? Engine.Roots.Where(r => r.activeInHierarchy).ToList() : new[] { Find(name) }.Where(g => g != null).ToList();
        foreach (var root in roots)
        {
            ShowTree(root, 0, text);
        }
        return text.Length == 0 ? "nothing active" + (name == null ? string.Empty : " named " + name) + "\n" : text.ToString();
    }

    private static void ShowTree(GameObject go, int depth, StringBuilder text)
    {
        text.Append(new string(' ', depth * 2)).Append(go.name).Append(Describe(go)).Append('\n');
        foreach (Transform child in go.transform)
        {
            if (child.gameObject.activeInHierarchy)
            {
                ShowTree(child.gameObject, depth + 1, text);
            }
        }
    }

    private static string Describe(GameObject go)
    {
        var parts = new StringBuilder();
        var label = go.GetComponent<Text>();
        if (label != null) parts.Append(" \"" + label.text + "\"");
        var image = go.GetComponent<Image>();
        if (image != null) parts.Append(" fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.sprite != null ? " sprite=" + image.sprite.name : string.Empty) + (image.enabled ? string.Empty : " (image off)"));
        var button = go.GetComponent<Button>();
        if (button != null) parts.Append(button.interactable ? " [button]" : " [button, disabled]");
        var slider = go.GetComponent<Slider>();
        if (slider != null) parts.Append(" slider=" + slider.value.ToString(CultureInfo.InvariantCulture) + (slider.interactable ? string.Empty : " (locked)"));
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) parts.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
        var canvas = go.GetComponent<Canvas>();
        if (canvas != null) parts.Append(canvas.enabled ? " (canvas on)" : " (canvas off)");
        var particles = go.GetComponent<ParticleSystem>();
        if (particles != null) parts.Append(" particles: emission " + (particles.enableEmission ? "on" : "off") + ", played " + particles.playCount);
        var audio = go.GetComponent<AudioSource>();
        if (audio != null) parts.Append(audio.isPlaying ? " (playing)" : " (silent)");
        var debugAction = go.GetComponent<DebugAction>();
        if (debugAction != null) parts.Append(debugAction.Completed ? " (completed)" : " (not completed)");
        var scroll = go.GetComponent<ScrollRect>();
        if (scroll != null) parts.Append(" velocity=" + scroll.velocity);
        return parts.ToString();
    }
}
