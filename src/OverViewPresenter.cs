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
            default:
                GameManager.Execute(ve, Score(), null);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
