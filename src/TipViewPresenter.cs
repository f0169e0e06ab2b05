/*
 * Shows a tip by hiding the panel, setting the message text and showing the panel again.
 */
using UnityEngine;

public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    // Use this for initialization
    public TipViewPresenter()
    {
        
    }

    public void UpdateTipMessage(string message)
    {
        HidePanel();
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }

}
