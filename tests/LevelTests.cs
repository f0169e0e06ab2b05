/*
 * Builds a UILevel by hand on an inactive object, wires its fields by name, then checks how
 * UpdateInfo shows a level's number, name, lock and stars and that a click reports the level
 * index.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    readonly UILevel level;

    public LevelTests()
    {
        Drive.Start();
        var go = new GameObject("Level");
        go.SetActive(false);
        level = go.AddComponent<UILevel>();
        foreach (string name in new[] { "btnBg", "imgLock", "txtLevel", "txtName" })
        {
            GameObject child = Scenes.Add(go.transform, name);
            // btnBg is wired as a Button; the other children take their Image or, lacking one,
            // their Text.
            Scenes.Set(level, name, name == "btnBg" ? child.GetComponent<Button>() : (object)child.GetComponent<Image>() ?? child.GetComponent<Text>());
        }
        GameObject stars = Scenes.Panel(go.transform, "Stars", "imgStar0", "imgStar1", "imgStar2");
        Scenes.Set(level, "imgStars", stars.transform.GetComponentsInChildren<Image>(true));
        go.SetActive(true);
    }

    /// <summary>
    /// Counts the star images on the screen, that is the stars shown.
    /// </summary>
    static int Stars()
    {
        return Regex.Matches(Drive.Screen, "imgStar").Count;
    }

    [Fact]
    public void ShowsTheLevelAndReportsOneClick()
    {
        int clicks = 0;
        level.OnClickLevel = i => clicks += i;
        level.UpdateInfo(new Level { Index = 2, Name = "Dock", Star = 1 });
        level.UpdateInfo(new Level { Index = 3, Name = "Canyon", Star = 2, Lock = true });
        Assert.Contains("txtLevel: 3", Drive.Screen);
        Assert.Contains("txtName: Canyon", Drive.Screen);
        Assert.Contains("imgLock", Drive.Screen);
        Assert.Equal(2, Stars());
        // One click adds 3, the last index shown, so the callback fires once with the current
        // level.
        Drive.Do("click btnBg");
        Assert.Equal(3, clicks);
    }

    [Fact]
    public void KeepsTheNumberUnderOneAndShowsStarsOnlyInRange()
    {
        // Rows are index, stars, expected number, expected stars: indexes 0 and -1 keep the
        // previous 5, and 4 stars, beyond the three images, shows none.
        int[,] cases = { { 5, 3, 5, 3 }, { 0, 0, 5, 0 }, { -1, 3, 5, 3 }, { 1, 4, 1, 0 } };
        for (int i = 0; i < 4; i++)
        {
            level.UpdateInfo(new Level { Index = cases[i, 0], Star = cases[i, 1] });
            Assert.Contains("txtLevel: " + cases[i, 2], Drive.Screen);
            Assert.Equal(cases[i, 3], Stars());
        }
        Assert.DoesNotContain("imgLock", Drive.Screen);
    }
}
