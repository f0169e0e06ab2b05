using Xunit;

public class MenuTests
{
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
}
