// Plays the Unity player's part for the deeplink handler: loads a scene, creates its objects, hands the
// deeplink over as the device would, and runs frames until the deeplink is done.
using System;
using QuameVio.Lannodex;
using Sony;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    private const int MaxFrames = 100;

    public static int Main(string[] args)
    {
        if (args.Length != 2 || (args[0] != "Collection" && args[0] != "LannodexGameplay"))
        {
            Console.WriteLine("usage: dotnet run --project example -- <Collection|LannodexGameplay> <deeplink>");
            return 2;
        }

        LoadScene(args[0]);
        bool completed = false;
        Deeplinks.savedDeeplink = args[1];
        Deeplinks.ProcessSavedDeeplink(() =>
        {
            completed = true;
            Console.WriteLine("Deeplink completed.");
        });

        int frames = 0;
        do
        {
            PlayerLoop.RunFrame();
        } while (!completed && ++frames < MaxFrames);

        if (!completed)
            Console.WriteLine("Deeplink waits for its popup to be closed by the player.");
        return 0;
    }

    /// <summary>
    /// Loads the scene and creates its objects, as the scene file would.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
        PlayerLoop.RunFrame();

        var root = new GameObject(sceneName);
        root.AddComponent<Deeplinks>().Init();
        root.AddComponent<SmurfInventory>();
        if (sceneName == "Collection")
        {
            root.AddComponent<CollectionHudManager>().rewardSequenceHud = root.AddComponent<RewardSequenceHud>();
            root.AddComponent<CollectionController>();
            root.AddComponent<PapaQuestHUD>();
            root.AddComponent<LannodexMinimapEventHUD>();
            root.AddComponent<SeasonalEventHUD>();
            root.AddComponent<IamSaleButton>();
        }
        else
        {
            root.AddComponent<LannodexActualGame>();
        }
    }
}
