using UnityEngine;
using UnityEngine.SceneManagement;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    /// <summary>
    /// The running race's score.
    /// </summary>
    public int Score()
    {
        return GameMgr.Instance.score;
    }

    /// <summary>
    /// The crash panel; its results show on Cancel.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        UpdateOverInfo();
    }

    /// <summary>
    /// Straight to the results.
    /// </summary>
    public void Show2()
    {
        ViewComponent.Show2();
        UpdateOverInfo();
    }

    void UpdateOverInfo()
    {
        GameMgr game = GameMgr.Instance;
        GameContext context = GameContext.gameContext;
        ViewComponent.UpdateOverInfo(game.score, game.coins, context.GetBestScore(context.ModeIndex), game.distance, game.miss, game.highSpeedAll);
    }

    /// <summary>
    /// Every event ends with the click sound.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Restart:
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoins(null);
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(Score(), 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(Score());
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.fun.moto.top.rider");
                break;
            case ViewEvent.Rate:
                GameManager.Rate();
                break;
            case ViewEvent.Share:
                GameManager.Share();
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
