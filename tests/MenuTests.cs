/*
 * Checks the main menu: Play opens the garage, the settings panel toggles and keeps its choices,
 * the quit panel doubles as the More panel, and the store, share, leaderboard, achievement and ad
 * buttons report to the platform, social and ads services. Each button click also plays a sound
 * unless sound is off.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Prefix of the message the platform service gives when opening a store page.
    /// </summary>
    const string Store = "platform: open market://details?id=";

    public MenuTests()
    {
        Drive.Start();
    }

    [Fact]
    public void PlayOpensTheGarage()
    {
        Assert.Contains("btnPlay", Drive.Screen);
        Drive.Do("click btnPlay");
        Assert.DoesNotContain("MenuPanel", Drive.Screen);
        Assert.Contains("txtMaxSpeed: 120", Drive.Screen);
    }

    [Fact]
    public void SetFlipsSoundMirrorsAndAutoAcc()
    {
        Drive.Do("click btnSet");
        string before = Drive.Screen;
        string said = Drive.Do("click btnSound", "click btnMirrors", "click btnAutoAcc");
        string after = Drive.Screen;
        Assert.Contains("audio: music stopped", said);
        // Pairs of default and flipped labels: sound and mirrors start on and auto-acceleration
        // starts off, and each flip shows an img marker absent before.
        string[] flips = { "Sound: on", "Sound: off", "Mirrors: on", "Mirrors: off", "AutoAcc: off", "AutoAcc: on" };
        for (int i = 0; i < 6; i += 2)
        {
            Assert.Contains("txt" + flips[i], before);
            Assert.Contains("txt" + flips[i + 1], after);
            string img = "img" + flips[i].Split(':')[0];
            Assert.DoesNotContain(img, before);
            Assert.Contains(img, after);
        }
        Assert.Contains("audio: music playing", Drive.Do("click btnSound"));
    }

    [Fact]
    public void SetKeepsCameraControlAndSensitivityOnClose()
    {
        Drive.Do("click btnSet");
        Assert.Contains("dropControl = 1", Drive.Screen);
        Assert.Contains("sliderSensitivity = 0.2", Drive.Screen);
        // Defaults are control 1 and sensitivity 0.2; the changed values are read back after
        // closing and calling Player.Start.
        Drive.Do("select dropCamera 2", "select dropControl 0", "slide sliderSensitivity 0.5", "click btnClose");
        Assert.DoesNotContain("imgSet", Drive.Screen);
        Player.Start();
        Drive.Do("click btnSet");
        Assert.Contains("dropCamera = 2", Drive.Screen);
        Assert.Contains("dropControl = 0", Drive.Screen);
        Assert.Contains("sliderSensitivity = 0.5", Drive.Screen);
    }

    [Fact]
    public void ExitAsksThenNoClosesAndYesQuits()
    {
        Drive.Do("click btnExit");
        Assert.Contains("txtTitle: QUIT\n    btnYes\n    btnNo", Drive.Screen);
        // No only closes the panel and asks for no quit.
        Assert.DoesNotContain("quit", Drive.Do("click btnNo"));
        Assert.DoesNotContain("QuitPanel", Drive.Screen);
        Assert.Contains("platform: quit", Drive.Do("click btnExit", "click btnYes"));
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void MoreOffersTwoGamesWithoutYesNo()
    {
        Drive.Do("click btnMore");
        Assert.Contains("txtTitle: MORE\n    btnLeft", Drive.Screen);
        // The More panel reuses the quit panel's title with Left and Right game buttons; each
        // opens a store page and plays a click.
        string said = Drive.Do("click btnLeft", "click btnRight");
        Assert.Contains(Store + "com.fun.moto.top.rider", said);
        Assert.Contains(Store + "com.traffic.crazy.driver.fun", said);
        Assert.Equal(2, Regex.Matches(said, "click played").Count);
        Drive.Do("click btnClose");
        Assert.DoesNotContain("QuitPanel", Drive.Screen);
        // After More is closed, Exit again shows the Yes button.
        Drive.Do("click btnExit");
        Assert.Contains("QUIT\n    btnYes", Drive.Screen);
    }

    [Fact]
    public void Game1RateAndShareHandOutStoreLinks()
    {
        Assert.Contains(Store + "com.fun.moto.top.rider", Drive.Do("click btnGame1"));
        Assert.Contains(Store + "com.example.racing", Drive.Do("click btnRate"));
        // The share message is percent-escaped and carries the game's store address inside another
        // opened link, not as a store page of its own.
        string share = Uri.UnescapeDataString(Drive.Do("click btnShare"));
        Assert.Contains("platform: open", share);
        Assert.Contains("market://details?id=com.example.racing", share);
        Assert.DoesNotContain(Store, share);
    }

    [Fact]
    public void RankAndLevelReportTheBestScore()
    {
        // A race in mode 1 with one pass then a crash sets a best score of 100, which Rank and
        // Level report before opening the boards.
        Drive.Do("click btnPlay", "click btnNext", "click btnNext", "click btnType1", "click btnPlay", "wait 0.1",
            "pass", "crash", "wait 2", "click btnCancel", "click btnMenu", "wait 0.1");
        string said = Drive.Do("click btnRank", "click btnLevel");
        Assert.Contains("social: score 100 reported to leaderboard1\nsocial: leaderboards shown", said);
        Assert.Contains("social: progress 100 reported to score\nsocial: achievements shown", said);
    }

    [Fact]
    public void GetFreeWatchesAnAdForCoins()
    {
        Assert.Contains("ads: rewardedVideo watched", Drive.Do("click btnGetFree"));
        Drive.Do("click btnPlay");
        Assert.Contains("txtPlayerCoin: 1100", Drive.Screen);
    }

    [Fact]
    public void EveryButtonClicksUnlessSoundIsOff()
    {
        string[] all = { "click btnSet", "click btnRate", "click btnShare", "click btnRank", "click btnLevel",
            "click btnGetFree", "click btnGame1", "click btnMore", "click btnExit", "click btnPlay" };
        // Ten buttons give ten click sounds; after a restart with sound turned off, none.
        Assert.Equal(10, Regex.Matches(Drive.Do(all), "click played").Count);
        Drive.Start();
        Drive.Do("click btnSet", "click btnSound", "click btnClose");
        Assert.DoesNotContain("click played", Drive.Do(all));
    }
}
