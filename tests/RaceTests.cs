/*
 * Tests the driving itself: start-up from stored settings and garage choices, throttle, brake,
 * gears, steering, tilt, boost gauge, horn, camera, high-speed streak, near misses and the timed
 * mode. Every test starts a fresh game and calls Race with a mode number plus any garage commands,
 * which run between signing in and choosing the mode. Hud takes the text after "name: " or "name
 * fill " in the screen dump, or null when the element is absent. Num parses that text with the
 * invariant culture, and X reads the first coordinate of the first cloned object's position.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class RaceTests
{
    public RaceTests()
    {
        Drive.Start();
    }

    static void Race(int mode, params string[] garage)
    {
        Drive.Do("click btnPlay", "click btnSign0");
        Drive.Do(garage);
        Drive.Do("click btnNext", "click btnNext", "click btnType" + mode, "click btnPlay");
    }

    static string Hud(string name)
    {
        // "." never matches a newline, so the value ends at the end of its line. " fill " matches
        // image fill amounts such as imgFull's "0.30".
        Match m = Regex.Match(Drive.Screen, name + "(: | fill )(.*)");
        return m.Success ? m.Groups[2].Value : null;
    }

    static float Num(string name)
    {
        // Hud returns null for a missing element and parsing that fails, so absence checks call
        // Hud directly.
        return float.Parse(Hud(name), CultureInfo.InvariantCulture);
    }

    static float Speed
    {
        get { return Num("txtCurrentSpeed"); }
    }

    static float X
    {
        // The first "Clone) at (" in the dump is the car, so "Car1(Clone) at (0, 0, 0)" gives 0.
        get { return float.Parse(Regex.Match(Drive.Screen, @"Clone\) at \(([-\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture); }
    }

    [Fact]
    public void RaceStartsWithTheChosenCarAndStoredSettings()
    {
        // Settings and coins are written before Race, so the new race must pick them up. The coins
        // pay for the next car.
        GameContext.gameContext.Coins = 5000;
        SetManager set = SetManager.Instance;
        set.CameraType = 2;
        set.ControlType = 2;
        set.UseMirrors = false;
        set.AutoAcc = true;
        // Buys the next car and applies colour 3, which the dump shows as Car1 in RGBA(1, 1, 0,
        // 1).
        Race(3, "click btnNextCar", "click btnBuyCar", "click btnColor", "click btnColor3", "click btnApplyColor");
        string s = Drive.Screen;
        Assert.Contains("Car1(Clone) at (0, 0, 0) RGBA(1, 1, 0, 1)", s);
        Assert.Contains("Mount2\n    Camera", s);
        Assert.DoesNotContain("Mirror\n", s);
        // Control type 2 shows the W set of buttons with steering buttons and no tilt or A
        // throttle.
        Assert.Contains("btnThrottleW\n    btnBrakeW\n    btnSteerLeft\n    btnSteerRight\n", s);
        Assert.DoesNotContain("btnThrottleA", s);
        Assert.DoesNotContain("btnThrottleG", s);
        Assert.Contains("txtDis: 0\n    txtScore: 0\n    txtPassScore: \n    txtCurrentSpeed: 0\n    txtCurrentGear: 1\n", s);
        Assert.DoesNotContain("imgTime", s);
        Assert.DoesNotContain("imgHighSpeed", s);
        Drive.Do("wait 1");
        Assert.True(Speed > 0);
    }

    [Fact]
    public void ThrottleBrakeAndDragSetSpeedGearDistanceAndScore()
    {
        Race(0);
        Drive.Do("press btnThrottleA", "wait 2");
        float v = Speed, d = Num("txtDis"), sc = Num("txtScore");
        Assert.True(v > 0 && v < 120 && d > 0 && sc > 0);
        // After two seconds of throttle the gearbox has moved past first but not to top gear.
        Assert.InRange(Num("txtCurrentGear"), 2, 5);
        // Top speed caps it; brake wins over the held throttle; speed stops at 0.
        Drive.Do("wait 10");
        // Twelve seconds of throttle reach the capped 120 in gear 6.
        Assert.Equal(("120", "6"), (Hud("txtCurrentSpeed"), Hud("txtCurrentGear")));
        Assert.True(Num("txtDis") > d && Num("txtScore") > sc);
        Drive.Do("press btnBrakeA", "wait 1");
        v = Speed;
        Assert.True(v < 100);
        Drive.Do("release btnBrakeA", "release btnThrottleA", "wait 1");
        // With both pedals off, drag slows the car but it is still moving a second later.
        Assert.InRange(Speed, 1, v - 1);
        Drive.Do("wait 10", "press btnBrakeA", "wait 1");
        Assert.Equal(("0", "1"), (Hud("txtCurrentSpeed"), Hud("txtCurrentGear")));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void SteerButtonsMoveTheCarAcrossTheRoad(int control)
    {
        // Control types 1 and 2 both show steer buttons.
        SetManager.Instance.ControlType = control;
        Race(0);
        // Tilt is ignored here; the road's edges are 4 m each side.
        Drive.Do("tilt 1", "press btnSteerRight", "wait 0.4");
        Assert.Equal(2, X, 1);
        Drive.Do("wait 2");
        Assert.Equal(4, X, 1);
        Drive.Do("release btnSteerRight", "press btnSteerLeft", "wait 3");
        Assert.Equal(-4, X, 1);
    }

    [Fact]
    public void TiltScaledBySensitivityMovesTheCarInTiltMode()
    {
        SetManager.Instance.ControlType = 0;
        // Tilt is multiplied by this value, as the comment below works through.
        SetManager.Instance.AccSensitivity = 20;
        Race(0);
        Assert.Contains("btnThrottleG\n    btnBrakeG\n    btnFull\n", Drive.Screen);
        // 0.025 x 20 = half steering: 2 m in 1 s.
        Drive.Do("tilt 0.025", "wait 0.9");
        Assert.Equal(2, X, 1);
        Drive.Do("tilt -1", "wait 3");
        Assert.Equal(-4, X, 1);
    }

    [Fact]
    public void FullBoostsPastTopSpeedWhileTheGaugeLasts()
    {
        Race(0, "click btnUp", "click btnUpFuel");
        // Seven seconds of throttle reach top speed before the boost starts.
        Drive.Do("press btnThrottleA", "wait 7", "press btnFull", "wait 1");
        Assert.InRange(Speed, 121, 159);
        // After one second of boost the gauge reads 0.30.
        Assert.Equal("0.30", Hud("imgFull"));
        // The boost stops at top speed + 40; an empty gauge gives no boost while Full stays held,
        // and it refills only up to the car's Fuel (5 after the upgrade).
        Drive.Do("wait 1.3");
        Assert.Equal("160", Hud("txtCurrentSpeed"));
        Drive.Do("wait 0.4");
        Assert.Equal(("120", "0.00"), (Hud("txtCurrentSpeed"), Hud("imgFull")));
        Drive.Do("wait 0.1");
        Assert.Equal(("120", "0.00"), (Hud("txtCurrentSpeed"), Hud("imgFull")));
        Drive.Do("release btnFull", "wait 2");
        // Two seconds refill 0.10, so twenty more would reach 1.10 without the cap at 0.50.
        Assert.Equal("0.10", Hud("imgFull"));
        Drive.Do("wait 20");
        Assert.Equal("0.50", Hud("imgFull"));
    }

    [Fact]
    public void HornPlaysOnPressAndCameraMovesToTheNextMount()
    {
        SetManager.Instance.CameraType = 3;
        Race(0);
        // Drive.Do returns the event log of just those commands.
        Assert.Contains("horn played", Drive.Do("press btnHorn"));
        Assert.DoesNotContain("horn", Drive.Do("release btnHorn"));
        // Camera mounts wrap from the last to the first.
        Drive.Do("press btnCamera");
        Assert.Contains("Mount0\n    Camera", Drive.Screen);
        Drive.Do("release btnCamera", "press btnCamera");
        Assert.Contains("Mount1\n    Camera", Drive.Screen);
    }

    [Fact]
    public void HighSpeedBadgeShowsTheCurrentStreak()
    {
        Race(0);
        Drive.Do("press btnThrottleA", "wait 5");
        // No badge yet at five seconds; at eight seconds the streak is 2.5 to 3 seconds long.
        Assert.Null(Hud("txtHighSpeed"));
        Drive.Do("wait 3");
        Assert.InRange(Num("txtHighSpeed"), 2.5, 3);
        // Dropping to 100 or below ends the streak; the next one counts from 0.
        Drive.Do("press btnBrakeA", "wait 1");
        Assert.Null(Hud("txtHighSpeed"));
        Drive.Do("release btnBrakeA", "wait 1");
        Assert.InRange(Num("txtHighSpeed"), 0.1, 0.5);
    }

    [Fact]
    public void PassCountsANearMissWithABonusUntilTheRaceEnds()
    {
        Race(0);
        Drive.Do("pass");
        // One near miss adds 100 to the score.
        Assert.Equal("100", Hud("txtScore"));
        Drive.Do("click btnPause");
        // The miss count appears only on the pause panel.
        Assert.Equal("1", Hud("txtMiss"));
        Drive.Do("click btnResume", "crash", "pass");
        // After the crash a pass adds nothing, so the score stays 100.
        Assert.Equal("100", Hud("txtScore"));
    }

    [Fact]
    public void TimedModeCountsDownFromSixtyRedInTheLastTen()
    {
        Race(2);
        Assert.Contains("imgTimeBg\n        txtTime: 60\n", Drive.Screen);
        // With 10.6 seconds left the timer still shows 11 and its background is not yet red.
        Drive.Do("wait 49.4");
        Assert.Contains("imgTimeBg\n        txtTime: 11\n", Drive.Screen);
        Drive.Do("wait 1");
        Assert.Contains("imgTimeBg RGBA(1, 0, 0, 1)\n        txtTime: 10\n", Drive.Screen);
        Drive.Do("wait 10");
        // After running out, the timer stays at 0.
        Assert.Equal("0", Hud("txtTime"));
    }
}
