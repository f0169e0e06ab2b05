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

    /// <summary>
    /// Opens this game's own store page.
    /// </summary>
    public static void Rate()
    {
        OpenDownload(Application.identifier);
    }

    /// <summary>
    /// Hands this game's store link to the platform's share sheet.
    /// </summary>
    public static void Share()
    {
        Application.OpenURL("mailto:?body=" + System.Uri.EscapeDataString(StoreUrl + Application.identifier));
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
