using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a new run of the game on the engine stand-in, with the example's scenes.
/// </summary>
static class Host
{
    public static void Fresh()
    {
        EngineHost.Reset();
        Scenes.Install();
        CommonMethods.resumeGame();
        Constant.GAME_TIMESCALE = 1;
        Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE = false;
        AudioListener.volume = 1;
        GameConstants.IsBeginPressed = false;
        GameConstants.PLAYER_DATA = null;
        UGUI_Constants.EventFlowString = "";
        UGUI_Constants.EventFlowString2 = "";
        UGUI_Constants.isComingFromGameplay = false;
        UGUI_Constants.InApp_PriceList.Clear();
    }

    /// <summary>Opens a scene as the game does and lets its Start coroutines finish.</summary>
    public static void Open(string level)
    {
        Application.LoadLevel(level);
        EngineHost.Run(1f);
    }

    public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    public static GameObject Named(string name) { return Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject; }

    public static string Text(string name) { return Named(name).GetComponent<Text>().text; }
}
