using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's door to the platform: store pages, sharing, leaderboards, achievements and ads.
/// </summary>
public static class GameManager
{
    const string StoreUrl = "market://details?id=";
    /// <summary>
    /// Coins for watching a rewarded ad.
    /// </summary>
    public const int FreeCoins = 100;

    public static void OpenDownload(string package)
    {
        Application.OpenURL(StoreUrl + package);
    }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        Social.ReportScore(score, "leaderboard" + board);
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievementsRequested(int score)
    {
        Social.ReportProgress("score", score);
        Social.ShowAchievementsUI();
    }

    public static void GamePause()
    {
        Advertisement.Show();
    }

    public static void ExitMenu()
    {
        Advertisement.Show();
    }

    /// <summary>
    /// The platform buttons that the menu, the garage and the results share: Game1, Rate, Share,
    /// Rank and Level (or Achievement) with the given score, and FreeCoins, after which
    /// coinsChanged runs. Other events do nothing here.
    /// </summary>
    public static void Execute(ViewEvent ve, int score, System.Action coinsChanged)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                OpenDownload("com.fun.moto.top.rider");
                break;
            case ViewEvent.Rate:
                OpenDownload(Application.identifier);
                break;
            case ViewEvent.Share:
                Application.OpenURL("mailto:?body=" + System.Uri.EscapeDataString(StoreUrl + Application.identifier));
                break;
            case ViewEvent.Rank:
                ShowLeaderboardsRequested(score, 1);
                break;
            case ViewEvent.Level:
            case ViewEvent.Achievement:
                ShowAchievementsRequested(score);
                break;
            case ViewEvent.FreeCoins:
                GetFreeCoins(coinsChanged);
                break;
        }
    }

    /// <summary>
    /// Plays a rewarded ad; when it was watched to the end the coins are added and done runs.
    /// </summary>
    public static void GetFreeCoins(System.Action done)
    {
        Advertisement.Show("rewardedVideo", result =>
        {
            if (result != ShowResult.Finished)
                return;
            GameContext.gameContext.Coins += FreeCoins;
            if (done != null)
                done();
        });
    }
}
