/*
 * Plays scripted sessions through the Game base and checks the ad lines and the cash that failing,
 * finishing or leaving a level and watching rewarded videos produce. Each Play call returns only
 * what the game printed since the previous one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CashAndAdTests : Game
{
    /// <summary>
    /// Four enters drain health 1, 0.7, 0.4, 0.1, then 0, in the 0.3 steps that LevelTests shows,
    /// so the closing hit lands with the bar empty.
    /// </summary>
    static readonly string[] Crash = { "enter obstacle1", "exit obstacle1", "enter obstacle1", "exit obstacle1", "enter obstacle1", "exit obstacle1", "enter obstacle1", "hit obstacle1" };
    static readonly string[] Again = { "press restart", "wait 2", "press ok", "press tutorialOk" };

    [Fact]
    public void FailedLevelsShowTheCachedChartboostAdThenAFreshAdMobOneEachTime()
    {
        string first = Play(FirstLevel.Concat(Crash).ToArray());
        Assert.StartsWith("scene splash\nad: AdMob banner\n", first);
        Assert.Contains("ad: Chartboost interstitial", first);
        // Two ad lines: the opening banner and the Chartboost interstitial.
        Assert.Equal(2, Ads(first));
        Assert.Contains("ad: AdMob interstitial", Play(Again.Concat(Crash).ToArray()));
        Assert.Contains("ad: AdMob interstitial", Play(Again.Concat(Crash).ToArray()));
    }

    [Fact]
    public void AnInterstitialThatFailedToLoadIsRequestedAgainWhenOneIsWanted()
    {
        GoogleMobileAds.Api.AdUnit.offline = true;
        Play(FirstLevel);
        GoogleMobileAds.Api.AdUnit.offline = false;
        // Level one loaded while ads were offline, so finishing it shows no interstitial. The
        // request made for the next level succeeds.
        Assert.DoesNotContain("ad: AdMob interstitial", Play(Park));
        Assert.Contains("ad: AdMob interstitial", Play(new[] { "press next", "wait 2", "press ok" }.Concat(Park).ToArray()));
    }

    [Fact]
    public void HomeFromALevelShowsTheUnityAdsVideo()
    {
        string home = Play(FirstLevel.Concat(new[] { "press pause", "press home" }).ToArray());
        Assert.EndsWith("ad: Unity Ads video\nscene startMenu\n", home);
    }

    [Fact]
    public void RewardedVideoAddsToTheCashAsItStandsAndReloadsTheShop()
    {
        PlayerPrefs.SetInt("playerCash", 7000);
        // Buying the first truck takes 7000 down to 2000, so it costs 5000.
        Assert.Contains("cash \"2000\"", Play(ToShop.Concat(new[] { "press right", "press buy1", "look" }).ToArray()));
        string watched = Play("press freeCash", "wait 1.9", "look");
        Assert.Contains("ad: AdMob rewarded video", watched);
        Assert.DoesNotContain("scene shop\n", watched);
        // At 2 seconds the shop reloads showing 2000 + 5000 = 7000, so the reward is added to the
        // current cash and not to the 7000 held at the start.
        Assert.Contains("cash \"7000\"", Play("wait 0.1", "look"));
    }

    [Fact]
    public void RewardedVideoFallsBackToUnityAdsWhenNoneIsLoaded()
    {
        string twice = Play(ToShop.Concat(new[] { "press freeCash", "wait 1", "press freeCash", "wait 2", "look" }).ToArray());
        Assert.Contains("ad: AdMob rewarded video\nad: Unity Ads rewardedVideo", twice);
        // Cash starts from 0 here, so two rewards of 5000 give 10000.
        Assert.Contains("cash \"10000\"", twice);
    }

    [Fact]
    public void LevelRewardAddsToTheCashLeftAfterShopping()
    {
        PlayerPrefs.SetInt("playerCash", 7000);
        Play(ToShop.Concat(new[] { "press right", "press buy1", "press left", "press play0", "press level1", "press timed", "wait 2", "press ok", "press tutorialOk" }).Concat(Park).ToArray());
        // 7000 − 5000 for the truck + 1000 for level one = 3000.
        Assert.Contains("cash \"3000\"", Play("press home", "press play", "look"));
    }
}
