/*
 * Presenter for a promotion panel. The Game3 event's int index, 0 to 2, selects one of three fixed
 * package identifiers to open a download page for, and any other index does nothing. The panel is
 * shown at most three times.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    /// <summary>
    /// Counts ShowPanel calls for the life of this component. It is incremented before the check,
    /// so calls 1 to 3 show the panel and call 4 onward return without showing it.
    /// </summary>
    private int tgcount = 0;

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game3:
                OpenDownLoad((int)o);
                break;
        }
    }

    void OpenDownLoad(int index)
    {
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.fun.moto.top.rider");
                break;
            case 1:
                GameManager.OpenDownload("com.racer.moto.traffic.hd");
                break;
            case 2:
                GameManager.OpenDownload("com.games.city.real.fast.racer");
                break;
        }
    }

    public override void ShowPanel()
    {
        tgcount++;
        if (tgcount > 3)
        {
            return;
        }

        base.ShowPanel();
    }
}
