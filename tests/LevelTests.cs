/*
 * Drives whole levels through typed lines and checks the status that look prints: timer, time
 * scale, health, stars, menus, saved prefs and where the truck and props stand. Waits advance game
 * time, so several tests compare two looks to pin a delay inside a window, such as a menu that is
 * absent at 4.1 seconds but present by 5.1.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
    [Fact]
    public void LevelStartPlacesTheSelectedTruckAndTypesTheObjective()
    {
        // These prefs make the second truck, picked by the first press right in the shop, and
        // level two selectable.
        PlayerPrefs.SetInt("firstLocked", 1);
        PlayerPrefs.SetInt("levelTwo", 1);
        string start = Play(ToShop.Concat(new[] { "press right", "press play1", "press right", "press level2", "press timed", "wait 1.9", "look" }).ToArray());
        Assert.Matches("\n    bus1\n", start);
        Assert.DoesNotContain("bus0", start);
        Assert.DoesNotContain("levelItem1", start);
        Assert.Contains("levelItem2", start);
        // The placement of the truck and the arrow is checked only once 2.1 seconds have passed in
        // total.
        string moved = Play("wait 0.2", "look");
        Assert.Contains("bus1 at (40.00, 0.00, 0.00) facing (0.17, 0.00, 0.98)", moved);
        Assert.Contains("arrow facing (0.60, -0.06, 0.80)", moved);
        string typed = Regex.Match(moved, "objectiveText \"(.*)\"").Groups[1].Value;
        string later = Play("wait 1", "look");
        // The objective is typed at ten characters per second, so one second later it is ten
        // characters longer.
        Assert.Equal(typed.Length + 10, Regex.Match(later, "objectiveText \"(.*)\"").Groups[1].Value.Length);
        Assert.Contains("timer \"\"", Play("wait 3", "look"));
        // Level two has no tutorial, so its button is absent.
        Assert.Contains("there is no button tutorialOk on screen", Play("press tutorialOk"));
        string playing = Play("press ok", "wait 1", "look");
        Assert.Contains("timer \"00:01:58\"", playing);
        Assert.Contains("time scale 1", playing);
    }

    [Fact]
    public void FirstLevelHoldsTimeUntilTheTutorialIsDismissed()
    {
        string tutorial = Play(ToLevel(1).Concat(new[] { "press ok", "wait 5", "look" }).ToArray());
        Assert.Contains("time scale 0", tutorial);
        Assert.Contains("tutorialOk [button]", tutorial);
        // With tutorialOk still pending, time scale stays 0, so five seconds leave the full
        // 00:02:00 on the timer.
        Assert.Contains("timer \"00:02:00\"", tutorial);
        string playing = Play("press tutorialOk", "look");
        Assert.Contains("time scale 1", playing);
        Assert.DoesNotContain("tutorial", playing);
    }

    [Fact]
    public void TimerCountsDownAndRunsOutOnce()
    {
        // 120 − 24.6 = 95.4 seconds left shows as 00:01:35, so part seconds are dropped.
        Assert.Contains("timer \"00:01:35\"", Play(FirstLevel.Concat(new[] { "wait 24.6", "look" }).ToArray()));
        string over = Play("wait 96", "look");
        Assert.Contains("timer \"Time's UP\"", over);
        Assert.Contains("timesUpMenu", over);
        Assert.Contains("time scale 0", over);
        // 96 more seconds overshoot zero by 0.6. A single ad line shows that the time-out ran
        // once.
        Assert.Equal(1, Ads(over));
    }

    [Fact]
    public void StarsComeFromTheTimeLeft()
    {
        string again = "press home|press play|press play0|press level1|press timed|wait 2|press ok|press tutorialOk";
        Assert.Contains("star3", Play(FirstLevel.Concat(Park).Append("look").ToArray()));
        // Stored stars follow the latest run: 3 here, then 1 after the 95-second run, so a worse
        // result overwrites a better one.
        Assert.Equal(3, PlayerPrefs.GetInt("levelOneStars"));
        // Parking after 60 seconds earns two stars, and parking after 95 earns one.
        string two = Play(again.Split('|').Concat(new[] { "wait 60" }).Concat(Park).Append("look").ToArray());
        Assert.Contains("star2", two);
        Assert.DoesNotContain("star3", two);
        string one = Play(again.Split('|').Concat(new[] { "wait 95" }).Concat(Park).Append("look").ToArray());
        Assert.Contains("star1", one);
        Assert.DoesNotContain("star2", one);
        Assert.Equal(1, PlayerPrefs.GetInt("levelOneStars"));
    }

    [Fact]
    public void ControlModesSetTheSteeringFlags()
    {
        // skip brings up the controls. Each mode button hides itself and shows the next, cycling
        // through streeing, tlit and btns while the two steering flags follow.
        Play(FirstLevel.Append("press skip").ToArray());
        Assert.Contains("tlit [button]", Play("press streeing", "look"));
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Contains("btns [button]", Play("press tlit", "look"));
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.Contains("streeing [button]", Play("press btns", "look"));
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
        // btn4x is absent until btn6x is pressed, and then the two swap places.
        Assert.Contains("there is no button btn4x on screen", Play("press btn4x"));
        Assert.Contains("btn4x [button]", Play("press btn6x", "look"));
        Assert.Contains("btn6x [button]", Play("press btn4x", "look"));
        // After btns the streeing button shows. controls puts btns back in its place.
        string swapped = Play("press controls", "look");
        Assert.Contains("btns [button]", swapped);
        Assert.DoesNotContain("streeing", swapped);
    }

    [Fact]
    public void ParkingInAllFourCornersCompletesTheLevel()
    {
        string parked = Play(FirstLevel.Concat(new[] { "enter corner1", "enter corner2", "enter corner3", "enter corner4", "look" }).ToArray());
        // Entering all four corners turns the bay green and offers park. Leaving one corner turns
        // the bay white and hides park.
        Assert.Contains("bay colour RGBA(0.000, 1.000, 0.000, 1.000)", parked);
        Assert.Contains("park [button]", parked);
        Assert.Contains("the truck is already in corner1", Play("enter corner1"));
        string left = Play("exit corner2", "look");
        Assert.Contains("bay colour RGBA(1.000, 1.000, 1.000, 1.000)", left);
        Assert.DoesNotContain("park [button]", left);
        // Timeline after park: fireworks at 1 s, no completeMenu at 3.9 s, no fireworks and no
        // menu at 4.1 s, and completeMenu by 5.1 s.
        string fireworks = Play("enter corner2", "press park", "wait 1", "look");
        Assert.Contains("fireworks1", fireworks);
        Assert.Contains("endCamera1", fireworks);
        Assert.Contains("passenger1 at (2.32, 0.00, 54.63)", fireworks);
        Assert.DoesNotContain("completeMenu", Play("wait 2.9", "look"));
        string done = Play("wait 0.2", "look");
        Assert.DoesNotContain("fireworks1", done);
        Assert.DoesNotContain("completeMenu", done);
        Assert.Contains("completeMenu", Play("wait 1", "look"));
    }

    [Fact]
    public void LevelCompleteEarnsCashSavesStarsAndOpensTheNextLevel()
    {
        string done = Play(FirstLevel.Append("press skip").Concat(Park).Append("look").ToArray());
        Assert.Contains("time scale 0", done);
        // Level one pays 1000, and finishing it sets levelTwo to 1, so next can load level two.
        Assert.Contains("cashEarned \"Cash Earned 1000\"", done);
        Assert.Contains("star3", done);
        Assert.DoesNotContain("controlsCanvas", done);
        Assert.Equal(3, PlayerPrefs.GetInt("levelOneStars"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        Assert.Contains("ad: AdMob interstitial", done);
        string next = Play("press next", "wait 2", "look");
        Assert.Contains("scene loading", next);
        Assert.Contains("levelItem2", next);
    }

    [Fact]
    public void LastLevelShowsTheCongratulationsAndKeepsTimeRunning()
    {
        PlayerPrefs.SetInt("levelTen", 1);
        // ToLevel(10) presses right nine times. levelTen, set beforehand, lets level ten be
        // picked.
        string last = Play(ToLevel(10).Concat(new[] { "press ok", "look" }).Concat(Park).Append("look").ToArray());
        Assert.Contains("barrier collider off", last);
        Assert.Contains("congratulations", last);
        Assert.DoesNotContain("completeMenu", last);
        // Takes the text after the last "scene gameplay, " and keeps its first line, the final
        // look's status, which must end with time scale 1.
        Assert.EndsWith("time scale 1", last.Split("scene gameplay, ").Last().Split('\n')[0]);
        // The label joins its words and the amount with no space.
        Assert.Equal("Total Cash12000", GameManager.instance.cashEarn.text);
    }

    [Fact]
    public void ObstaclesDrainTheHealthAndFailTheLevelOnceItIsEmpty()
    {
        Play(FirstLevel);
        // A new cone collider enters obstacle1 directly through Engine.Enter, and it must leave
        // the health and the warning unchanged.
        Engine.Enter(new GameObject("cone").AddComponent<Collider>(), GameObject.Find("obstacle1"));
        string other = Play("look");
        Assert.Contains("health fill 1", other);
        Assert.DoesNotContain("warning", other);
        string inside = Play("enter obstacle1", "look");
        Assert.Contains("the phone vibrates", inside);
        // Each enter takes 0.3: 1 → 0.7 here, then obstacle2 and obstacle1 bring it to 0.4 and
        // 0.1, and the hit takes nothing.
        Assert.Contains("health fill 0.7", inside);
        Assert.Contains("warning \"Watch out!\"", inside);
        Assert.Contains("soundManager playing hit", inside);
        string outside = Play("exit obstacle1", "look");
        Assert.DoesNotContain("warning", outside);
        Assert.DoesNotContain("playing hit", outside);
        Assert.Contains("health fill 0.1", Play("enter obstacle2", "exit obstacle2", "enter obstacle1", "exit obstacle1", "hit obstacle1", "look"));
        // At 0.1 the level goes on. The next enter empties the bar, and its hit fails the level.
        Assert.DoesNotContain("failedMenu", Play("look"));
        string failed = Play("enter obstacle2", "hit obstacle2", "look");
        Assert.Contains("health fill 0", failed);
        Assert.Contains("obstacle2 playing crash", failed);
        Assert.Contains("failedMenu", failed);
        // Failing slows time to 0.1 instead of stopping it.
        Assert.Contains("time scale 0.1", failed);
    }

    [Fact]
    public void DestinationCelebratesThenCompletesTheLevel()
    {
        string reached = Play(FirstLevel.Concat(new[] { "enter destination", "look" }).ToArray());
        Assert.Contains("destinationFireworks", reached);
        Assert.Contains("destinationCamera", reached);
        Assert.DoesNotContain("carCamera", reached);
        Assert.Contains("gameManager playing levelComplete", reached);
        Assert.DoesNotContain("kinematic", reached);
        // A second after the destination is reached, the bus stands at the origin, facing forward,
        // and is kinematic.
        Assert.Contains("bus0 at (0.00, 0.00, 0.00) facing (0.00, 0.00, 1.00) kinematic", Play("wait 1", "look"));
        Assert.DoesNotContain("completeMenu", Play("wait 5.9", "look"));
        // completeMenu appears between 6.9 and 7.1 seconds after the destination is reached.
        Assert.Contains("completeMenu", Play("wait 0.2", "look"));
    }

    [Fact]
    public void DrivingIntoTheDestinationAgainCompletesTheLevelOnce()
    {
        PlayerPrefs.SetInt("levelTen", 1);
        Play(ToLevel(10).Concat(new[] { "press ok", "enter destination", "exit destination", "enter destination", "wait 8" }).ToArray());
        // Entering twice still saves 12000, the total that a single completion of level ten shows
        // in the congratulations test.
        Assert.Equal(12000, PlayerPrefs.GetInt("playerCash"));
    }

    [Fact]
    public void BumpingTheDestinationCompletesTheLevelAtOnce()
    {
        // A hit, unlike an enter, opens completeMenu with no wait.
        Assert.Contains("completeMenu", Play(FirstLevel.Concat(new[] { "hit destination", "look" }).ToArray()));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        string paused = Play(FirstLevel.Concat(new[] { "press pause", "look", "wait 5", "look" }).ToArray());
        Assert.Contains("pauseMenu", paused);
        Assert.Contains("time scale 0.1", paused);
        var timers = Regex.Matches(paused, "timer \"(.*)\"");
        // While paused at time scale 0.1, the timer reads the same before and after five seconds.
        Assert.Equal(timers[0].Value, timers[1].Value);
        string resumed = Play("press resume", "wait 2", "look");
        Assert.DoesNotContain("pauseMenu", resumed);
        Assert.Contains("time scale 1", resumed);
        Assert.Contains("timer \"00:01:57\"", resumed);
        string restarted = Play("press pause", "press restart", "wait 2", "look");
        Assert.Contains("scene loading", restarted);
        Assert.Contains("levelItem1", restarted);
        Assert.Contains("health fill 1", restarted);
        // Restart goes through the loading scene and brings back level one with full health and
        // its objective.
        Assert.Contains("objective", restarted);
        Assert.Contains("scene startMenu", Play("press ok", "press pause", "press home"));
    }

    [Fact]
    public void SmallScripts()
    {
        string level = Play(FirstLevel.Append("look").ToArray());
        Assert.Contains("body at (0.00, 0.22, 0.00)", level);
        // F12 is not a KeyCode member, so the line is refused.
        Assert.Contains("there is no key F12", Play("key F12"));
        // Q loads no scene, while R reloads gameplay.
        Assert.DoesNotContain("scene", Play("key Q"));
        string skipped = Play("press skip", "look");
        Assert.Contains("camera2", skipped);
        Assert.Contains("controlsCanvas", skipped);
        // skip swaps the intro camera for camera2 and shows the controls canvas.
        Assert.DoesNotContain("introCamera", skipped);
        Assert.DoesNotContain("skip", skipped);
        Assert.Contains("scene gameplay", Play("key R"));
    }
}
