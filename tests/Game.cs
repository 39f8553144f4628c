using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a new run of the game as the example does (prefs in memory), and runs the example's commands.
static class Game
{
    public static StringWriter Log;

    public static string Start(params string[] commands)
    {
        Reset();
        Scenes.Register();
        Host.LoadScene(0);
        return Do(commands);
    }

    // A whole run of the example itself, with its prefs file, from typed lines to a normal end.
    public static void Run(string input)
    {
        Reset();
        System.Console.SetIn(new StringReader(input));
        Program.Main();
    }

    static void Reset()
    {
        Host.Reset();
        menu.firstTimeGameStart = true;
        SelectionLevel.imageCount = 1;
        PrisonerAI.lockBroken = Gun.gunIsZoomed = Gun.giveRewards = FPSInputController.firstFire = false;
        Host.Log = Log = new StringWriter();
    }

    public static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands) Commands.Run(command, output);
        return output.ToString();
    }

    public static bool Active(string name) => Host.FindAny(name).activeSelf;

    public static Vector3 Position(string name) => Host.FindAny(name).transform.position;

    public static T Get<T>(string name) where T : Component => Host.FindAny(name).GetComponent<T>();
}
