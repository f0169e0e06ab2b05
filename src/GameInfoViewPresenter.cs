/*
 * Copies the running race's state from GameMgr into the info view every frame. The clock shows
 * only in the timed mode, rounded up and red from TimeWarning down. The high-speed streak shows
 * only while it is above zero.
 */
using UnityEngine;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{
    /// <summary>
    /// Starts at -1, below any score a race reaches (points never go negative), so the first Update
    /// always writes the score; after that the view is touched only on a change.
    /// </summary>
    int shownScore = -1;

    /// <summary>
    /// Shows the race's figures each frame; the score only when it changed.
    /// </summary>
    void Update()
    {
        GameMgr game = GameMgr.Instance;
        GameInfoView view = ViewComponent;
        view.ShowTimeOrDisantce(game.Timed);
        if (game.Timed)
        {
            // Rounded up, so 9.2 seconds left shows as 10, and 0 appears only once the timer has
            // run out.
            view.Time = Mathf.Ceil(game.timer);
            view.ImgTimeBgColor = game.timer <= GameMgr.TimeWarning ? Color.red : Color.white;
        }
        view.Distance = game.distance;
        if (game.score != shownScore)
        {
            shownScore = game.score;
            view.Score = shownScore;
        }
        view.CurrentSpeed = game.lineCarControl.speed;
        view.Gear = game.lineCarControl.gear;
        view.HighSpeedOnce = game.highSpeedOnce;
        view.ShowOrHideHighSpeed(game.highSpeedOnce > 0);
    }
}
