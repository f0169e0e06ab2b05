/*
 * Drives a running game through scripted Drive commands to test the in-race pause panel, the
 * game-over panel, and coin and best-score bookkeeping, reading results from the Drive.Screen text
 * dump and the live GameMgr fields. xUnit builds a fresh instance per test, so the constructor
 * restarts the game and clicks through to mode selection every time. Race then picks a mode, holds
 * the throttle for eight seconds and makes one near miss, so every race has a nonzero score and
 * exactly one miss. Results turns the live manager fields into the text the results panel must
 * show, and Coins reads the shared coin total so tests can compare it before and after a race.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PauseTests
{
    /// <summary>
    /// Read from the global context on every access, so a value captured before a race can be
    /// compared with one read after it.
    /// </summary>
    static int Coins
    {
        get { return GameContext.gameContext.Coins; }
    }

    public PauseTests()
    {
        Drive.Start();
        // Leaves the game on the screen where Race's default "click btnType0" chooses the mode.
        Drive.Do("click btnPlay", "click btnSign0", "click btnNext", "click btnNext");
    }

    /// <summary>
    /// mode is a whole Drive command, not a number. The single "pass" is why Results and the pause
    /// panel both expect txtMiss: 1.
    /// </summary>
    static GameMgr Race(string mode = "click btnType0")
    {
        Drive.Do(mode, "click btnPlay", "press btnThrottleA", "wait 8", "pass");
        // Read after the commands, so this is the manager of the race just started; a restart
        // makes a new one that must be fetched again.
        return GameMgr.Instance;
    }

    static string Results(GameMgr g)
    {
        // Coins use integer division, so a score of 1234 shows 123. The indentation and line
        // breaks are part of the match.
        return $"txtScore: {g.score}\n      txtCoins: {g.score / 10}\n      txtHightScore: {g.score}\n      txtDistance: "
            + $"{Math.Round(g.distance, 1)}\n      txtMiss: 1\n      txtHighSpeed: {Math.Round(g.highSpeedAll, 1)}";
    }

    [Fact]
    public void PauseFreezesAndResumeGoesOn()
    {
        GameMgr g = Race();
        // Pressing btnCamera moves to the next mount, which is why the dropdown below reads
        // dropCamera = 1.
        Drive.Do("press btnCamera", "click btnPause");
        float km = g.distance;
        // A full second with no change in distance shows the pause stops the race.
        Drive.Do("wait 1");
        Assert.Equal(km, g.distance);
        Assert.DoesNotContain("ControlsPanel", Drive.Screen);
        // The pause panel formats distance and high speed with one decimal plus suffixes, and is
        // indented differently from the results panel.
        Assert.Contains($"txtScore: {g.score}\n    txtDistance: {km:0.0}KM\n    txtMiss: 1\n    txtHightSpeed: {g.highSpeedAll:0.0}SEC", Drive.Screen);
        Assert.Contains("dropCamera = 1\n    dropControl = 1", Drive.Screen);
        Drive.Do("click btnResume", "wait 1");
        Assert.DoesNotContain("PausePanel", Drive.Screen);
        Assert.Contains("btnThrottleA", Drive.Screen);
        Assert.True(g.distance > km);
    }

    [Fact]
    public void PauseSettingsApplyAtOnce()
    {
        GameMgr g = Race();
        // The throttle is released first, so any later speed gain can only come from auto
        // acceleration.
        Drive.Do("release btnThrottleA", "click btnPause");
        // p holds the event log written while these commands ran. Sound is switched off first, so
        // none of the following clicks play a sound.
        string p = Drive.Do("click btnSound", "click btnMirrors", "click btnAutoAcc", "select dropCamera 3",
            "select dropControl 0", "click btnShowSet", "slide sliderAcc 0.4", "click btnClose");
        Assert.DoesNotContain("audio: click", p);
        Assert.Contains("audio: music stopped", p);
        string s = Drive.Screen;
        Assert.Contains("txtSound: Off", s);
        Assert.Contains("txtMirrors: Off", s);
        Assert.DoesNotContain("\nMirror\n", s);
        Assert.Contains("txtAutoAcc: On", s);
        // The camera choice takes effect while still paused.
        Assert.Contains("Mount3\n    Camera", s);
        Assert.DoesNotContain("imgSet", s);
        // Switching sound back on restarts the looping music.
        Assert.Contains("audio: music playing (loop)", Drive.Do("click btnSound"));
        p = Drive.Do("click btnTG", "click btnRank", "click btnLevel");
        Assert.Contains("open market://details?id=com.fun.moto.top.rider", p);
        Assert.Contains($"social: score {g.score} reported to leaderboard1\nsocial: leaderboards shown", p);
        Assert.Contains($"social: progress {g.score} reported to score\nsocial: achievements shown", p);
        float speed = g.lineCarControl.speed;
        // dropControl 0 is the tilt layout with btnThrottleG and no steer buttons, so the small
        // tilt alone moves the car sideways.
        Drive.Do("click btnResume", "tilt 0.01", "wait 1");
        Assert.Contains("btnThrottleG", Drive.Screen);
        Assert.DoesNotContain("btnSteerLeft", Drive.Screen);
        Assert.Equal(0.88f, g.lineCarControl.transform.localPosition.x, 3);
        Assert.True(g.lineCarControl.speed > speed);
    }

    [Fact]
    public void RestartReloadsAndQuitLoadsTheGarage()
    {
        Race();
        // Declining only closes the confirmation image and keeps the pause panel.
        Drive.Do("click btnPause", "click btnShowRestart", "click btnNoRestart");
        Assert.DoesNotContain("imgRestart", Drive.Screen);
        Drive.Do("click btnShowRestart", "click btnYesRestart", "press btnThrottleA", "wait 1");
        Assert.Equal("Map0", SceneManager.GetActiveScene().name);
        // After one second under throttle the distance is tiny, which shows the restarted race
        // began again from zero.
        Assert.InRange(GameMgr.Instance.distance, 0.001f, 0.01f);
        Drive.Do("click btnPause", "click btnShowQuit");
        Assert.Contains("ads: interstitial shown", Drive.Do("click btnYesQuit"));
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        // Quitting from a paused race still leaves the garage at normal time scale.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CrashShowsTheResultsAndKeepsThem()
    {
        // Captured before the race so the coins credited by this race can be checked in the
        // garage.
        int coins = Coins;
        GameMgr g = Race();
        // The crash panel appears between 0.5 and 1.1 seconds after the crash, and the game is
        // frozen by then.
        Drive.Do("crash", "wait 0.5");
        Assert.DoesNotContain("imgCrashed", Drive.Screen);
        Drive.Do("wait 0.6");
        Assert.Contains("imgCrashed", Drive.Screen);
        Assert.Equal(0, Time.timeScale);
        Drive.Do("click btnCancel");
        Assert.Contains(Results(g), Drive.Screen);
        Drive.Do("click btnMenu", "wait 0.1", "click btnPlay");
        // The garage shows the old total plus score / 10.
        Assert.Contains($"txtPlayerCoin: {coins + g.score / 10}", Drive.Screen);
        Drive.Do("click btnNext", "click btnNext");
        Assert.Contains($"txtTypeScore0: {g.score}", Drive.Screen);
    }

    [Fact]
    public void TimeRunningOutShowsTheResults()
    {
        // Mode 2 is the sixty-second timed mode; Race's 8 seconds plus 52 more runs the clock out.
        GameMgr g = Race("click btnType2");
        Drive.Do("wait 52");
        string s = Drive.Screen;
        Assert.Contains(Results(g), s);
        Assert.DoesNotContain("imgCrashed", s);
        Assert.DoesNotContain("imgBroken", s);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void OverButtonsDoAsInTheMenu()
    {
        GameMgr g = Race();
        // 1.1 seconds waits past the crash panel's delay before cancelling to the results.
        Drive.Do("crash", "wait 1.1", "click btnCancel");
        int coins = Coins;
        string p = Drive.Do("click btnFree", "click btnRank", "click btnLevel", "click btnTG", "click btnRate", "click btnShare");
        // The rewarded video grants exactly 100 coins.
        Assert.Equal(coins + 100, Coins);
        // The log order shows the click sound plays only for btnRank and btnLevel, after the
        // reward and before each social report.
        Assert.Contains($"ads: rewardedVideo watched\naudio: click played once\nsocial: score {g.score} reported to leaderboard1\n"
            + "social: leaderboards shown\naudio: click played once\nsocial: progress " + g.score, p);
        Assert.Contains("open market://details?id=com.fun.moto.top.rider", p);
        Assert.Contains("open market://details?id=com.example.racing", p);
        Assert.Contains("open mailto:?body=market%3A%2F%2Fdetails%3Fid%3Dcom.example.racing", p);
        Drive.Do("click btnRestart", "press btnThrottleA", "wait 1");
        Assert.DoesNotContain("OverPanel", Drive.Screen);
        Assert.InRange(GameMgr.Instance.distance, 0.001f, 0.01f);
        Drive.Do("crash", "wait 1.1", "click btnCancel", "click btnMenu");
        Assert.Contains("MenuPanel", Drive.Screen);
    }

    [Fact]
    public void CoinsAreEarnedAndTheBestKeptOnlyWhenBeaten()
    {
        // The first race is the best so far, and its score becomes the best for type 0.
        GameMgr g = Race();
        int best = g.score;
        // Three seconds of throttle with no pass scores less than the first race, so the best must
        // not change.
        Drive.Do("crash", "wait 1.1", "click btnCancel", "click btnRestart", "press btnThrottleA", "wait 3");
        // The restart built a new manager, so the reference is refreshed.
        g = GameMgr.Instance;
        int coins = Coins;
        Drive.Do("crash", "wait 1.1", "click btnCancel");
        Assert.Equal(coins + g.score / 10, Coins);
        Assert.Equal(best, GameContext.gameContext.GetBestScore(0));
        Assert.Contains($"txtCoins: {g.score / 10}\n      txtHightScore: {best}", Drive.Screen);
    }

    [Fact]
    public void AnEndedRaceStaysOver()
    {
        Race();
        // The race ends at this crash. Pausing, resuming, driving and crashing again must credit
        // no more coins.
        Drive.Do("crash");
        int coins = Coins;
        Drive.Do("click btnPause", "click btnResume", "wait 2", "crash");
        Assert.Equal(coins, Coins);
    }
}
