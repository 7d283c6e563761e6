using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: registers the scenes, loads SharkMenu and runs one command a line from standard input.
/// The first argument names the PlayerPrefs file, playerprefs.txt by default.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.KeepPrefsIn(args.Length > 0 ? args[0] : "playerprefs.txt");
        Scenes.Register();
        Host.Load("SharkMenu");
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    /// <summary>Runs one command, then one frame, and one more after each scene that a frame loads.</summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "load": Host.Load(w[1]); break;
                case "click": Host.Click(Number(w[1]), Number(w[2])); break;
                case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
                case "press": Press(w[1], w.Skip(2).Select(a => (object)int.Parse(a)).ToArray()); break;
                case "wait": Host.Run(Number(w[1])); break;
                case "look": Look(); break;
                case "prefs": foreach (var pref in Host.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value); break;
                default: Console.WriteLine("Commands: load, click, key, press, wait, look, prefs"); return;
            }
            while (Host.Frame()) { }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>A UI button: calls the public method of the scene's component and prints what it returns.</summary>
    static void Press(string target, object[] args)
    {
        string[] parts = target.Split('.');
        Component component = Host.Objects.Select(o => o.GetComponent(parts[0])).FirstOrDefault(c => c);
        if (!component)
        {
            Console.WriteLine("No " + parts[0] + " in this scene");
            return;
        }
        object result = component.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance)
            .Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        if (result != null) Console.WriteLine(result);
    }

    /// <summary>The screen as text: each active object with what it shows.</summary>
    static void Look()
    {
        Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (GameObject o in Host.Objects.Where(o => o.activeSelf))
        {
            string s = o.name + " " + o.transform.position;
            GUITexture t = o.GetComponent<GUITexture>();
            if (t) s += " rect " + t.GetScreenRect() + (t.enabled ? " on" : " off") + " alpha " + t.color.a.ToString("0.##", CultureInfo.InvariantCulture);
            GUIText g = o.GetComponent<GUIText>();
            if (g) s += " \"" + g.text + "\"";
            UnityEngine.UI.Text u = o.GetComponent<UnityEngine.UI.Text>();
            if (u) s += " \"" + u.text.Replace("\n", "\\n") + "\"";
            Console.WriteLine(s);
        }
    }
}
