/*
 * Routes the main menu's buttons: Next, Set, Exit and MoreGame open other panels. Every other
 * event goes to GameManager.Execute with the best score of the current mode, which is reported on
 * Rank, Level or Achievement.
 */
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
            default:
                // The callback is null, so FreeCoins here adds coins without refreshing any coin
                // display.
                GameManager.Execute(ve, context.GetBestScore(context.ModeIndex), null);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
