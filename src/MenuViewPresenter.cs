using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
    /// <summary>
    /// Every event ends with the click sound.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        GameContext context = GameContext.gameContext;
        switch (ve)
        {
            case ViewEvent.Next:
                CarsViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowSeting();
                break;
            case ViewEvent.Exit:
                ShareViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.MoreGame:
                ShareViewPresenter.Instance.ShowPanelAndMore();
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
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(context.GetBestScore(context.ModeIndex), 1);
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(context.GetBestScore(context.ModeIndex));
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoins(null);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
