using System;
using System.IO;
using Sony;
using UnityEngine;
using Xunit;

// The engine's statics (scene, live objects, PlayerPrefs, the console) are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a deeplink as the example does, and gives what the game wrote out.
/// </summary>
internal static class Player
{
    public static string Play(string scene, string deeplink)
    {
        return Capture(() =>
        {
            Program.LoadScene(scene);
            Deeplinks.savedDeeplink = deeplink;
            Deeplinks.ProcessSavedDeeplink(() => Console.WriteLine("completed"));
            PlayerLoop.RunFrame();
        });
    }

    public static string Capture(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }

        return output.ToString();
    }
}
