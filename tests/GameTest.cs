using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's commands on the scenes it builds. Tests share the engine's static state, so
/// each starts from empty PlayerPrefs as a fresh start of the game, and reads what was printed.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Scenes.Register();
        Host.ClearPrefs();
        Console.SetOut(printed);
        StaticVariables.sv_gameStarted = false;
        Controller.sb_taskSeen = false;
    }

    protected string Printed => printed.ToString();

    /// <summary>Runs the commands and gives back what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = printed.GetStringBuilder().Length;
        foreach (string command in commands) Program.Execute(command);
        return Printed.Substring(from);
    }

    /// <summary>The scene's object of that name, active or not.</summary>
    protected static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);

    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
