/*
 * Acceptance tests that drive the game's menus through Play, which takes text commands such as
 * press, wait, slide and look and returns the printed screen. Each test keeps working on one game,
 * so every Play call continues from the screen the earlier calls left open. Values saved in
 * PlayerPrefs before the first Play set the starting cash, the unlocked levels and the stars. The
 * tests check the shop, the level select, the loading bar, the music and the time scale.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Counts the lines of the output that contain part, splitting only on '\n'; for "a\nab\nc" and
    /// part "a" it returns 2.
    /// </summary>
    static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

    [Fact]
    public void StartMenuPlaysRatesAndSavesAnEmptyName()
    {
        // A name is saved first, so the empty string read back below shows that pressing name
        // saved the empty entry rather than keeping "Sam".
        PlayerPrefs.SetString("playerName", "Sam");
        string menu = Play("wait 4", "press rate", "press name", "press shop");
        Assert.Contains("open market://details?id=com.example.game", menu);
        // The start menu has no shop button; the last line of this test shows that play is what
        // opens the shop.
        Assert.Contains("there is no button shop on screen", menu);
        Assert.True(PlayerPrefs.HasKey("playerName"));
        Assert.Equal("", PlayerPrefs.GetString("playerName"));
        Assert.Contains("scene shop", Play("press play"));
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        // The commands go to Program.Main through standard input; Play then prints no time scale
        // line, so quitting leaves no scene running.
        Console.SetIn(new StringReader("wait 4\npress quit\nlook\n"));
        Program.Main();
        Assert.DoesNotContain("time scale", Play());
    }

    [Fact]
    public void StartMenuSetsTimeScaleBackAfterAPausedLevel()
    {
        Play(ToLevelSelect);
        // Pausing a timed level sets the time scale to 0.1, and going home must set it back to 1.
        Assert.Contains("time scale 0.1", Play("press level1", "press timed", "wait 2", "press ok", "press tutorialOk", "press pause", "look"));
        Assert.Contains("scene startMenu, time scale 1", Play("press home", "look"));
    }

    [Fact]
    public void OneMusicPlaysThroughTheMenusAndStopsInGameplay()
    {
        // Each check counts the line so that a second copy of the menu music, started on returning
        // to a menu, would fail the test.
        Assert.Equal(1, Count(Play("wait 4", "look"), "music playing menuMusic"));
        Assert.Equal(1, Count(Play("press play", "look"), "music playing menuMusic"));
        Assert.Equal(1, Count(Play("press home", "look"), "music playing menuMusic"));
        string loading = Play("press play", "press play0", "press level1", "press timed", "look");
        Assert.Equal(1, Count(loading, "music playing menuMusic"));
        // Two seconds after loading starts the level is open, and no music line is printed at all.
        Assert.Equal(0, Count(Play("wait 2", "look"), "music"));
        Play("press ok", "press tutorialOk", "press pause", "press home");
        Assert.Equal(1, Count(Play("look"), "music playing menuMusic"));
        Assert.Equal(1, Count(Play("press play", "press home", "look"), "music playing menuMusic"));
    }

    [Fact]
    public void VehicleSelectionStepsThroughTheTrucksAndStoresTheChoice()
    {
        // "firstLocked" is saved before the shop opens; with it set, the right arrow steps through
        // trucks 1, 2, 3 and then wraps to 0, showing one description each time.
        PlayerPrefs.SetInt("firstLocked", 1);
        Play(ToShop);
        foreach (int truck in new[] { 1, 2, 3, 0 })
        {
            string shown = Play("press right", "look");
            Assert.Contains("truck" + truck, shown);
            Assert.Contains("description" + truck, shown);
            Assert.Equal(1, Count(shown, "description"));
        }
        // Left from truck 0 wraps back to truck 3.
        Assert.Contains("description3", Play("press left", "look"));
        Assert.Contains("scene startMenu", Play("press home"));
        Assert.Contains("scene levelSelection", Play("press play", "press right", "press play1"));
        // Pressing play1 in the shop stores truck 1 as the selected truck.
        Assert.Equal(1, TruckSwitchManager.SELECTED_TRUCK);
    }

    [Fact]
    public void ShopSpendsTheSavedCashAndKeepsTheTruckBought()
    {
        // Prices follow from the cash: buy4 takes 32000 down to 7000 (25000) and buy1 takes 7000
        // down to 2000 (5000).
        PlayerPrefs.SetInt("playerCash", 32000);
        Assert.Contains("cash \"32000\"", Play(ToShop.Append("look").ToArray()));
        Assert.Contains("cash \"7000\"", Play("press buy4", "look"));
        string bought = Play("press right", "press buy1", "look");
        Assert.Contains("cash \"2000\"", bought);
        // Once truck 1 is bought, its buy button and price are replaced by play1, and the unbought
        // truck 2 has no play2.
        Assert.Contains("play1 [button]", bought);
        Assert.DoesNotContain("buy1", bought);
        Assert.DoesNotContain("price1", bought);
        Assert.Contains("there is no button play2 on screen", Play("press right", "press play2"));
        string broke = Play("press buy2", "look");
        // With 2000 left, buy2 opens outOfCash in place of the trucks; back returns to truck 2 and
        // leaves the saved cash unchanged.
        Assert.Contains("outOfCash", broke);
        Assert.DoesNotContain("trucks", broke);
        Assert.Contains("truck2", Play("press back", "look"));
        Assert.Equal(2000, PlayerPrefs.GetInt("playerCash"));
        // Play1 is still shown after the shop is reopened, so the purchase persists.
        Assert.Contains("play1 [button]", Play("press home", "press play", "press right", "look"));
    }

    [Fact]
    public void PaintFollowsTheSliders()
    {
        Play(ToShop);
        // The three sliders set the red, green and blue of the paint colour, with alpha left at 1.
        Assert.Contains("paint colour RGBA(0.200, 0.400, 0.600, 1.000)", Play("slide red 0.2", "slide green 0.4", "slide blue 0.6", "look"));
        // paint is not a slider, so slide prints its usage message instead.
        Assert.Contains("slide takes a slider on screen and a value", Play("slide paint 0.5"));
    }

    [Fact]
    public void LevelSelectLocksLevelsAndLightsNoStarsOnAFreshStart()
    {
        string fresh = Play(ToLevelSelect.Append("look").ToArray());
        Assert.Contains("level1 [button]", fresh);
        Assert.DoesNotContain("star1", fresh);
        // With nothing saved, only level 1 is open and each arrow press shows the next locked
        // level.
        Assert.Contains("level2 is locked", Play("press right", "press level2"));
        Assert.Contains("level3 [locked]", Play("press right", "look"));
    }

    [Fact]
    public void LevelSelectOpensSavedLevelsAndLightsSavedStars()
    {
        // levelTwo opens level 2, and levelOneStars = 2 lights star1 and star2 but not star3.
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.SetInt("levelOneStars", 2);
        string saved = Play(ToLevelSelect.Append("look").ToArray());
        Assert.Contains("star1", saved);
        Assert.Contains("star2", saved);
        Assert.DoesNotContain("star3", saved);
        string second = Play("press right", "look");
        Assert.Contains("level2 [button]", second);
        Assert.DoesNotContain("lock\n", second);
        Assert.Contains("level3 [locked]", Play("press right", "look"));
    }

    [Fact]
    public void ArrowsPageOneButtonAtATime()
    {
        Play(ToLevelSelect);
        Assert.DoesNotContain("firstLevel", Play("press right", "look"));
        // Nine right presses in all step from the firstLevel page to level10, where the right
        // arrow is hidden; one left plus eight more return to firstLevel, where the left arrow is
        // hidden.
        string last = Play(Enumerable.Repeat("press right", 8).Append("look").ToArray());
        Assert.Contains("level10", last);
        Assert.DoesNotContain("right", last);
        Assert.Contains("right [button]", Play("press left", "look"));
        string first = Play(Enumerable.Repeat("press left", 8).Append("look").ToArray());
        Assert.Contains("firstLevel", first);
        Assert.DoesNotContain("left", first);
        Assert.DoesNotContain("level2", first);
        Assert.Contains("left [button]", Play("press right", "look"));
    }

    [Fact]
    public void LevelSelectStartsTimedOrFreeLevelsAndComesBackToThem()
    {
        PlayerPrefs.SetInt("levelTwo", 1);
        Play(ToLevelSelect);
        string timed = Play("press right", "press level2", "press timed", "wait 2", "look");
        Assert.Contains("levelItem2", timed);
        Assert.Contains("timeBox", timed);
        // Returning from a level reopens level select on the level just played rather than on the
        // first page.
        string back = Play("press ok", "press pause", "press home", "press play", "press play0", "look");
        Assert.Contains("level2 [button]", back);
        Assert.DoesNotContain("firstLevel", back);
        // A free level has no timeBox.
        Assert.DoesNotContain("timeBox", Play("press left", "press level1", "press free", "wait 2", "look"));
        Assert.Contains("scene shop", Play("press pause", "press home", "press play", "press play0", "press shop"));
        Assert.Contains("scene startMenu", Play("press play0", "press home"));
    }

    [Fact]
    public void LoadingFollowsTheLoadThenOpensTheLevel()
    {
        Play(ToLevelSelect);
        string early = Play("press level1", "press timed", "wait 1", "look");
        // After one second of loading the bar reads 0.5 with "Loading...", and after 1.7 seconds
        // it reads 0.8 with "Almost Ready"; the gameplay scene is open by 1.9 seconds.
        Assert.Contains("progress value 0.5", early);
        Assert.Contains("bar fill 0.5", early);
        Assert.Contains("loadingText \"Loading...\"", early);
        string late = Play("wait 0.7", "look");
        Assert.Contains("progress value 0.8", late);
        Assert.Contains("loadingText \"Almost Ready\"", late);
        Assert.Contains("scene gameplay", Play("wait 0.2"));
    }
}
