/*
 * Runs the garage through Drive's text commands and checks the printed scene: car browsing,
 * buying, upgrades, paint, the daily sign-in, the bonus spin, the promotion panel and the platform
 * buttons. Drive.Do returns what its commands report, such as service messages or, after a show
 * command, the scene, while Drive.Screen is the scene itself. Each test expects to begin at 1000
 * coins and no tickets.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class GarageTests
{
    public GarageTests()
    {
        Drive.Start();
    }

    static GameContext Ctx
    {
        get { return GameContext.gameContext; }
    }

    /// <summary>
    /// Opens the garage past the sign-in panel, runs the commands and returns the screen.
    /// </summary>
    static string Open(params string[] commands)
    {
        Drive.Do("click btnPlay", "click btnSignClose");
        return Run(commands);
    }

    static string Run(params string[] commands)
    {
        Drive.Do(commands);
        return Drive.Screen;
    }

    static void Shows(string screen, params string[] lines)
    {
        foreach (string line in lines)
            Assert.Contains(line, screen);
    }

    [Fact]
    public void GarageShowsTheCarAndBrowsesWrapping()
    {
        // Car0 is owned: speed 120 fills 0.60 of a 200 scale, brake 6 fills 0.30, fuel and
        // acceleration 4 fill 0.40, and every first upgrade costs 100.
        string s = Open("click btnUp");
        Shows(s, "CarPos\n  Car0(Clone)", "txtCarCoin: 0", "txtMaxSpeed: 120", "imgSpeed fill 0.60", "txtBrake: 6",
            "imgBrake fill 0.30", "txtMaxFuel: 4", "imgFuel fill 0.40", "txtAcc: 4", "imgAcc fill 0.40",
            "txtSpeedUpCoins: 100", "txtBrakeUpCoins: 100", "txtFuelUpCoins: 100", "txtAccUpCoins: 100",
            "txtPlayerCoin: 1000", "txtPlayerTickets: 0");
        Assert.DoesNotContain("\n    Lock\n", s);
        // Browsing wraps both ways: previous from Car0 gives Car2, locked at 5000, and next
        // returns to Car0.
        s = Run("click btnPreCar");
        Shows(s, "CarPos\n  Car2(Clone)", "txtCarCoin: 5000", "txtMaxSpeed: 150", "\n    Lock\n");
        s = Run("click btnNextCar");
        Assert.Contains("CarPos\n  Car0(Clone)", s);
        Assert.DoesNotContain("Car2", s);
    }

    [Fact]
    public void BuyCarPaysTheExactPriceOrTipsWhy()
    {
        Ctx.Coins = 2000;
        // 2000 coins buy Car1 exactly, so Car2 at 5000 only gets the tip and stays locked; Car1
        // stays owned after reopening.
        string s = Open("click btnNextCar", "click btnBuyCar", "click btnNextCar", "click btnBuyCar");
        Shows(s, "txtPlayerCoin: 0", "Car2(Clone)", "\n    Lock\n", "txtMessage: Not enough coins");
        s = Run("click btnBack", "click btnPlay", "click btnSignClose", "click btnNextCar");
        Assert.Contains("Car1(Clone)", s);
        Assert.DoesNotContain("\n    Lock\n", s);
        Assert.True(Ctx.cars[2].Locked);
    }

    [Fact]
    public void UpgradesRaiseEachStatForItsPrice()
    {
        Ctx.Coins = 400;
        // Four upgrades at 100 spend all 400 coins: speed +10 (fill 0.65), brake +2, fuel and
        // acceleration +1, and each next price becomes 200, which 0 coins cannot pay.
        string s = Open("click btnUp", "click btnUpSpeed", "click btnUpBrake", "click btnUpFuel", "click btnUpAcc");
        Shows(s, "txtMaxSpeed: 130", "imgSpeed fill 0.65", "txtBrake: 8", "txtMaxFuel: 5", "txtAcc: 5",
            "txtSpeedUpCoins: 200", "txtBrakeUpCoins: 200", "txtFuelUpCoins: 200", "txtAccUpCoins: 200", "txtPlayerCoin: 0");
        s = Run("click btnUpSpeed");
        Shows(s, "txtMaxSpeed: 130", "txtMessage: Not enough coins");
        Ctx.Coins = 1000;
        // Unowned Car1 refuses the upgrade before any charge, so the 1000 coins stay.
        s = Run("click btnNextCar", "click btnUpSpeed");
        Shows(s, "txtMaxSpeed: 140", "txtSpeedUpCoins: 100", "txtMessage: Buy this car first");
        Assert.Equal(1000, Ctx.Coins);
    }

    [Fact]
    public void TopLevelReadsMaxAndCostsNothing()
    {
        Ctx.Coins = 1600;
        // Five upgrades spend 1500 of 1600 coins and add 50 to reach 170; the sixth click at Max
        // spends nothing and shows no tip.
        string s = Open("click btnUp", "click btnUpSpeed", "click btnUpSpeed", "click btnUpSpeed", "click btnUpSpeed",
            "click btnUpSpeed", "click btnUpSpeed");
        Shows(s, "txtSpeedUpCoins: Max", "txtMaxSpeed: 170", "imgSpeed fill 0.85", "txtPlayerCoin: 100");
        Assert.DoesNotContain("TipPanel", s);
    }

    [Fact]
    public void ColourPaintsAndApplyKeepsIt()
    {
        // A swatch previews at once (swatch 1 is red), and closing without applying restores grey.
        string s = Open("click btnColor", "click btnColor1");
        Assert.Contains("Car0(Clone) at (0, 0, 0) RGBA(1, 0, 0, 1)", s);
        s = Run("click btnColorClose");
        Assert.Contains("Car0(Clone) at (0, 0, 0) RGBA(0.5, 0.5, 0.5, 1)", s);
        Assert.DoesNotContain("imgColor", s);
        // Applied blue outlasts a red preview, closing and browsing, and is raced with; the race
        // position varies, hence the wildcard.
        s = Run("click btnColor", "click btnColor4", "click btnApplyColor", "click btnColor1", "click btnColorClose",
            "click btnNextCar", "click btnPreCar");
        Assert.Contains("Car0(Clone) at (0, 0, 0) RGBA(0, 0, 1, 1)", s);
        Drive.Do("click btnNext", "click btnNext", "click btnPlay", "wait 0.2");
        Assert.Matches(@"Car0\(Clone\) at .* RGBA\(0, 0, 1, 1\)", Drive.Screen);
    }

    [Fact]
    public void SignInClaimsEachDayWhenItsCountdownRunsOut()
    {
        // Claiming day 0 pays 100 coins and a ticket and closes the panel.
        Drive.Do("click btnPlay", "click btnSign0");
        string s = Drive.Screen;
        Shows(s, "txtPlayerCoin: 1100", "txtPlayerTickets: 1", "CarPos");
        Assert.DoesNotContain("imgSign", s);
        // 86398 s is 2 s short of a day, so day 1 counts down from at most 2 s with its button
        // hidden; once it runs out it pays 200 (1100 to 1300).
        Ctx.LastSign = DateTime.Now.AddSeconds(-86398);
        s = Drive.Do("click btnBack", "click btnPlay", "show");
        Shows(s, "imgGetSign0", "btnSignClose");
        Assert.Matches("txtSign1: 00:00:0[0-2]", s);
        Assert.DoesNotContain("btnSign1", s);
        Drive.Do("wait 3", "click btnSign1");
        Shows(Drive.Screen, "txtPlayerCoin: 1300", "txtPlayerTickets: 2");
        s = Drive.Do("click btnBack", "click btnPlay", "show");
        Shows(s, "imgGetSign1");
        Assert.Matches("txtSign2: 2[34]:", s);
        Assert.DoesNotContain("imgSign", Run("click btnSignClose"));
    }

    [Fact]
    public void SignInCountdownIsFreshOnReopeningAndEndsAfterDayFour()
    {
        // Day 1 claimed an hour ago leaves 23:00:00, so 3 s after reopening it reads 22:59:56 to
        // 22:59:59.
        Ctx.SignDays = 1;
        Ctx.LastSign = DateTime.Now.AddHours(-1);
        Drive.Do("click btnPlay", "click btnBack", "click btnPlay", "wait 3");
        Assert.Matches("txtSign1: 22:59:5[6-9]", Drive.Screen);
        Ctx.SignDays = 3;
        // Two days on, day 3 is due at once with no countdown; it pays 500 (1000 to 1500), after
        // which the panel stops opening.
        Ctx.LastSign = DateTime.Now.AddDays(-2);
        Drive.Do("click btnSignClose", "click btnBack", "click btnPlay");
        Assert.Contains("btnSign3", Drive.Screen);
        Assert.DoesNotContain("txtSign3", Drive.Screen);
        Drive.Do("click btnSign3", "click btnBack", "click btnPlay");
        Assert.Equal(1500, Ctx.Coins);
        Assert.DoesNotContain("imgSign", Drive.Screen);
    }

    [Fact]
    public void BonusSpendsATicketAndSpins()
    {
        // Starting spends the only ticket and disables both buttons while the spin runs, still so
        // at 11 s.
        Ctx.Tickets = 1;
        string s = Open("click btnBonus", "click btnBonusStart");
        Shows(s, "txtPlayerTickets: 0", "btnBonusStart (not interactable)", "btnBonusBack (not interactable)");
        Drive.Do("wait 11");
        Assert.Contains("btnBonusStart (not interactable)", Drive.Screen);
        Assert.Matches(@"imgAward\d scale", Drive.Screen);
        // By 16 s the buttons are back; with no ticket Start only shows a tip.
        s = Run("wait 5", "click btnBonusStart");
        Assert.DoesNotContain("not interactable", s);
        Shows(s, "txtMessage: No tickets left");
        s = Run("click btnBonusBack");
        Assert.DoesNotContain("imgBonus", s);
        Shows(s, "btnBack", "CarPos");
    }

    [Fact]
    public void PromotionOpensTheStorePageOfItsGameAtMostThreeTimes()
    {
        string[] pages = { "com.fun.moto.top.rider", "com.racer.moto.traffic.hd", "com.games.city.real.fast.racer" };
        Open();
        for (int i = 0; i < 3; i++)
        {
            // The digit of the named game, 1 to 3, picks its expected store page, pages[game - 1];
            // a second btnGame3 click opens it.
            Match name = Regex.Match(Run("click btnGame3"), @"PromotionPanel\n(.*\n)*    txtTgName: Game (\d)");
            Assert.True(name.Success);
            int game = int.Parse(name.Groups[2].Value);
            Assert.Contains("open market://details?id=" + pages[game - 1], Drive.Do("click btnGame3"));
            Assert.DoesNotContain("PromotionPanel", Run("click btnClose"));
        }
        Assert.DoesNotContain("PromotionPanel", Run("click btnGame3"));
    }

    [Fact]
    public void BackAndThePlatformButtons()
    {
        Open();
        string p = Drive.Do("click btnRate", "click btnShare", "click btnRank", "click btnLevel", "click btnGetFree", "click btnSet");
        Shows(p, "open market://details?id=com.example.racing", "open mailto:", "leaderboards shown", "achievements shown", "watched");
        Shows(Drive.Screen, "txtPlayerCoin: 1100", "imgSet");
        string s = Run("click btnClose", "click btnBack");
        Assert.Contains("MenuPanel", s);
        Assert.DoesNotContain("GaragePanel", s);
        Assert.DoesNotContain("Car0", s);
    }
}
