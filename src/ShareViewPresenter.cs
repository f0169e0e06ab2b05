/*
 * Presenter for the share panel. It caches its view in InitPanel, can show the panel with the
 * yes/no part hidden, and answers the Game1 and Game2 events by opening a fixed download page and
 * then playing a click.
 */
using UnityEngine;
using System;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    private ShareView shareView;

    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();
        shareView.HideYesNo();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.fun.moto.top.rider");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.traffic.crazy.driver.fun");
                break;
            default:
                // Any other event throws here, before the click sound is reached.
                throw new ArgumentOutOfRangeException();
        }

        SoundManager.Instance.PlayAudio("click");
    }
}
