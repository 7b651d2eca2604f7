// Stand-in for the store and ad SDK (GameManager and its callback class GameInterface). No ad is shown
// and no store is opened: each call is written to the log, a store page through Application.OpenURL.
// A rewarded video counts as watched and calls the game back through the registered GameInterface.
using UnityEngine;

public static class GameManager
{
    static string package;
    internal static GameInterface gameInterface;

    public static void SetPackage(string packageName) { package = packageName; }

    public static void GameOver() { Debug.Log("SDK: game-over ad"); }

    public static void Rate() { OpenStore(package); }

    public static void OpenStore(string packageName) { Application.OpenURL("market://details?id=" + packageName); }

    public static void Share() { Debug.Log("SDK: share " + package); }

    public static void ShowLeaderboard(int score) { Debug.Log("SDK: leaderboard, score " + score); }

    public static void ShowRewardVideo()
    {
        Debug.Log("SDK: rewarded video watched");
        gameInterface.OnRewardVideoWatched();
    }
}

/// <summary>The game's side of the SDK: the SDK calls the registered instance back.</summary>
public abstract class GameInterface
{
    public void SetInterface(GameInterface callback) { GameManager.gameInterface = callback; }

    public abstract void OnRewardVideoWatched();
}
