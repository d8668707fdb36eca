/*
 * Checks that the splash scene stays up for 3.9 seconds and opens the start menu once four seconds
 * have passed.
 */
using Xunit;

public class SplashTests : Game
{
    [Fact]
    public void StartMenuLoadsAfterFourSecondsAndNotBefore()
    {
        string splash = Play("wait 3.9", "look");
        Assert.Contains("scene splash, time scale 1", splash);
        Assert.DoesNotContain("scene startMenu", splash);
        Assert.Contains("scene startMenu, time scale 1", Play("wait 0.1", "look"));
    }
}
