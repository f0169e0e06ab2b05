/*
 * Checks the map picker opened from the garage: it opens only for an owned car, locked maps are
 * bought with coins, the chosen map and mode are highlighted, and Play loads the chosen map scene
 * with the chosen car. Each test starts after the day 0 sign-in, so from 1100 coins.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class MapTests
{
    static GameContext Context
    {
        get { return GameContext.gameContext; }
    }

    public MapTests()
    {
        Drive.Start();
        Drive.Do("click btnPlay", "click btnSign0");
    }

    /// <summary>
    /// Returns the screen from MapPanel on, or empty when the picker is not shown.
    /// </summary>
    static string Picker()
    {
        string s = Drive.Screen;
        int at = s.IndexOf("MapPanel");
        return at < 0 ? "" : s.Substring(at);
    }

    [Fact]
    public void NextOpensThePickerOnlyForAnOwnedCar()
    {
        Drive.Do("click btnNextCar", "click btnNext");
        Assert.Contains("txtMessage: Buy this car first", Drive.Screen);
        Assert.Equal("", Picker());
        // Buying Car1 for 2000 leaves 500; map 1 is preset as chosen, and best scores 70 to 73 are
        // stored for the four modes.
        Context.Coins = 2500;
        Context.MapIndex = 1;
        for (int i = 0; i < 4; i++)
            Context.SetBestScore(i, 70 + i);
        Drive.Do("click btnBuyCar", "click btnNext");
        string map = Picker();
        Assert.Equal(1, Context.CarIndex);
        Assert.Contains("GaragePanel", Drive.Screen);
        // The garage panel stays listed, but the car clone is hidden behind the picker.
        Assert.DoesNotContain("Car1(Clone)", Drive.Screen);
        Assert.Contains("txtPlayerCoin: 500", map);
        Assert.Contains("imgMapbg on btnMap1", map);
        Assert.Contains("btnLocked1\n        txtMapPrice1: 1500", map);
        Assert.DoesNotContain("btnLocked0", map);
        // Next inside the picker moves to the mode page, which lists each mode's best score.
        Drive.Do("click btnNext");
        Assert.Contains("txtTypeScore0: 70\n      txtTypeScore1: 71\n      txtTypeScore2: 72\n      txtTypeScore3: 73", Picker());
    }

    [Fact]
    public void LockedBuysTheMapOnlyWithEnoughCoins()
    {
        Drive.Do("click btnNext", "click btnLocked1");
        Assert.Contains("txtMessage: Not enough coins", Drive.Screen);
        Assert.Contains("btnLocked1", Picker());
        Context.Coins = 1600;
        // 1600 coins buy map 1 at 1500, leaving 100, and it stays unlocked after leaving and
        // reopening.
        Drive.Do("click btnLocked1", "click btnBack", "click btnNext");
        Assert.Contains("txtPlayerCoin: 100", Picker());
        Assert.DoesNotContain("btnLocked1", Picker());
    }

    [Fact]
    public void MapAndModeAreChosenAndHighlighted()
    {
        Context.Coins = 1600;
        Drive.Do("click btnNext", "click btnLocked1", "click btnMap1");
        Assert.Contains("imgMapbg on btnMap1", Picker());
        // Modes are highlighted with imgMapbg2, and the mode page replaces the map page until
        // btnBack1.
        Drive.Do("click btnNext", "click btnType2");
        Assert.Contains("imgMapbg2 on btnType2", Picker());
        Assert.DoesNotContain("imgScene", Picker());
        Drive.Do("click btnBack1");
        Assert.Contains("imgScene", Picker());
        Assert.DoesNotContain("imgType", Picker());
    }

    [Fact]
    public void PlayRacesTheChosenMapModeAndCar()
    {
        Context.Coins = 5000;
        // 5000 coins buy Car1 (2000) and map 1 (1500) before choosing mode 3 and playing.
        Drive.Do("click btnNextCar", "click btnBuyCar", "click btnNext", "click btnLocked1", "click btnMap1",
            "click btnNext", "click btnType3", "click btnPlay", "wait 0.1");
        Assert.Equal("Map1", SceneManager.GetActiveScene().name);
        Assert.Contains("Car1(Clone)", Drive.Screen);
        Assert.Equal(1, Context.MapIndex);
        Assert.Equal(3, Context.ModeIndex);
    }

    [Fact]
    public void BackShowsTheGarageAndGetFreeAddsCoins()
    {
        Drive.Do("click btnNext");
        Assert.Contains("ads: rewardedVideo watched", Drive.Do("click btnGetFree"));
        Assert.Contains("txtPlayerCoin: 1200", Picker());
        Drive.Do("click btnBack");
        Assert.Equal("", Picker());
        Assert.Contains("Car0(Clone)", Drive.Screen);
        Assert.Contains("txtPlayerCoin: 1200", Drive.Screen);
    }

    [Fact]
    public void ALockedMapCannotBeRaced()
    {
        // Map 1 is chosen while still locked, so Play loads no race.
        Drive.Do("click btnNext", "click btnMap1", "click btnNext", "click btnPlay");
        Assert.NotEqual("Map1", SceneManager.GetActiveScene().name);
    }
}
