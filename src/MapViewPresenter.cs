/*
 * Drives the map and mode picker before a race. Picks are held in local fields while the player
 * browses, and are written to GameContext only on LoadScene, just before the scene named Map plus
 * the map index is requested. Locked maps are bought through GameContext.Pay, and the coin and
 * lock display is redrawn after a purchase or a finished rewarded ad. Back hides the panel and has
 * the car panel refresh its coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    /// <summary>
    /// Best scores are listed for modes 0 to 3.
    /// </summary>
    public const int Modes = 4;

    /// <summary>
    /// The map and mode picked, kept when the race loads.
    /// </summary>
    int map;
    int mode;

    GameContext Context
    {
        get { return GameContext.gameContext; }
    }

    /// <summary>
    /// Opens on the map view with the chosen map and mode highlighted.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        // Reloaded from the context each time the panel opens, so picks browsed but never raced
        // are dropped.
        map = Context.MapIndex;
        mode = Context.ModeIndex;
        ViewComponent.ShowImgScene();
        UpdateInfo();
        for (int i = 0; i < Modes; i++)
            ViewComponent.UpdateTextScore(i, Context.GetBestScore(i));
        ViewComponent.SetMapBgPos(map);
        ViewComponent.SetMapBg2Pos(mode);
    }

    void UpdateInfo()
    {
        ViewComponent.UpdatePlayCoins(Context.Coins);
        for (int i = 0; i < Context.mapPrices.Length; i++)
        {
            ViewComponent.UpdateImgLocked(i, Context.MapLocked(i));
            ViewComponent.UpdateTextPrice(i, Context.mapPrices[i]);
        }
    }

    /// <summary>
    /// Every event ends with the click sound.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.SelectedMap:
                map = (int)o;
                ViewComponent.SetMapBgPos(map);
                break;
            case ViewEvent.SelectedType:
                mode = (int)o;
                ViewComponent.SetMapBg2Pos(mode);
                break;
            case ViewEvent.Locked:
                int locked = (int)o;
                // The map unlocks and the display is redrawn only when Pay reports success;
                // otherwise the out-of-coins tip shows and nothing changes.
                if (Context.Pay(Context.mapPrices[locked]))
                {
                    Context.UnlockMap(locked);
                    UpdateInfo();
                }
                else
                    TipViewPresenter.Instance.UpdateTipMessage(CarsViewPresenter.NoCoins);
                break;
            case ViewEvent.Next:
                ViewComponent.ShowImgType();
                break;
            case ViewEvent.LoadScene:
                Context.MapIndex = map;
                Context.ModeIndex = mode;
                // With map 2 picked this requests the scene named Map2; the context already holds
                // the new map and mode when the race scene starts.
                SceneManager.LoadScene("Map" + map);
                break;
            case ViewEvent.Back:
                HidePanel();
                CarsViewPresenter.Instance.UpdateCoins();
                break;
            case ViewEvent.FreeCoins:
                // UpdateInfo is passed as the callback, so it runs only after a finished ad,
                // showing the new coin total.
                GameManager.GetFreeCoins(UpdateInfo);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
