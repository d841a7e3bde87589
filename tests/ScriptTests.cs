using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so its tests run one at a time: the scene, Ads.counter and the networks are static.
public class ScriptTests
{
    /// <summary>
    /// Restores the previous writer in finally, so a run that throws still leaves later output
    /// going to the real console.
    /// </summary>
    static string Capture(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static string Run(params string[] messages)
    {
        return Capture(() => Program.Main(messages));
    }

    /// <summary>
    /// Each fragment is searched for only after the end of the previous match: for output "abcabc"
    /// and fragments "bc" then "a", the first is found at 1, the search moves to 3, and "a" is
    /// found there.
    /// </summary>
    static void AssertInOrder(string output, params string[] expected)
    {
        int at = 0;
        foreach (string text in expected)
        {
            int found = output.IndexOf(text, at, StringComparison.Ordinal);
            Assert.True(found >= 0, text + " missing in order from:\n" + output);
            at = found + text.Length;
        }
    }

    [Fact]
    public void InstanceReusesAnAdsPlacedInTheScene()
    {
        Ads._instance = null;
        Ads placed = new GameObject("Placed").AddComponent<Ads>();
        Assert.Same(placed, Ads.Instance);
        // A second read must return the same component rather than place another.
        Assert.Same(placed, Ads.Instance);
        Assert.Equal("Admanager", placed.gameObject.name);
    }

    [Fact]
    public void StartMakesTheStartUpCallsAndGivesUpWhenUnityAdsIsNeverReady()
    {
        Advertisement.isSupported = false;
        try
        {
            string output = Run();
            AssertInOrder(output, "Chartboost.cacheMoreApps(Default)", "Notifier.sendNotification(", ", 172800)",
                "AdMobAndroid.createBanner(YOUR_ADMOB_ANDROID_BANNER_ID, smartBanner, BottomCenter)", "receivedAdEvent",
                "Playhaven.init(YOUR_PLAYHAVEN_ANDROID_TOKEN, YOUR_PLAYHAVEN_ANDROID_SECRET)", "Warning: Unity Ads failed to initialize");
            Assert.DoesNotContain("Advertisement.Initialize", output);
            // Time advances only through the WaitForSeconds yields that SendMessage steps over and
            // is never reset, so this checks only that the clock stands past 15 seconds after the
            // run.
            Assert.True(Time.timeSinceLevelLoad > 15);
        }
        finally
        {
            // Restored in finally because the flag is static and later tests expect Unity Ads to
            // be ready.
            Advertisement.isSupported = true;
        }
    }

    [Fact]
    public void ShowInterstitialRequestsAdMobThenAlternatesUnityAndPlayhaven()
    {
        // Reset because the counter is static; after the two requests below it must read 2.
        Ads.counter = 0;
        string output = Run("showInterstitial", "showInterstitial");
        AssertInOrder(output, "Advertisement.Initialize(YOUR_UNITY_ADS_ANDROID_ID)", "requestInterstital(YOUR_ADMOB_ANDROID_INTERSTITIAL_ID)",
            "interstitialReceivedAdEvent", "displayInterstital()", "Advertisement.Show(default zone, paused)",
            "requestInterstital(", "displayInterstital()", "Playhaven.sendContentRequest(main_menu");
        Assert.DoesNotContain("Chartboost.showInterstitial", output);
        Assert.Equal(2, Ads.counter);
    }

    [Fact]
    public void ShowUnityRewardVideoShowsItsZone()
    {
        Assert.Contains("Advertisement.Show(rewardedVideoZone)", Run("showUnityRewardVideo"));
    }

    [Fact]
    public void EachNetworkShowsItsAdOnRequest()
    {
        AssertInOrder(Run("showPlayhaven", "showChartboost", "showAdmob"), "Playhaven.sendContentRequest(main_menu",
            "Chartboost.showInterstitial(HomeScreen)", "requestInterstital(", "displayInterstital()");
    }

    [Fact]
    public void UnreadyUnityAdsFallsBackToChartboostAndShowsNoRewardVideo()
    {
        Advertisement.isSupported = false;
        try
        {
            string output = Run("showUnity", "showUnityRewardVideo");
            AssertInOrder(output, "Advertisement.Show(default zone, paused)", "Chartboost.showInterstitial(Default)");
            Assert.DoesNotContain("rewardedVideoZone", output);
        }
        finally
        {
            Advertisement.isSupported = true;
        }
    }

    [Fact]
    public void FailedAdMobInterstitialAndPlayhavenRequestFallBackToChartboostOnce()
    {
        // Drops handlers that earlier tests subscribed, so only those added by the two runs below
        // remain.
        AdMobAndroidManager.interstitialFailedToReceiveAdEvent = null;
        Playhaven.contentRequestFailedEvent = null;
        Run();
        // The scene is loaded again: its Ads is destroyed and the scene places another.
        Ads.Instance.gameObject.SendMessage("OnDestroy");
        new GameObject("Placed").AddComponent<Ads>();
        // Clears the cached instance so the second run finds the newly placed Ads.
        Ads._instance = null;
        Run();
        // Each handler must print Chartboost just once although two Ads instances ran Start, which
        // holds only if the OnDestroy above removed the first one's handlers.
        Assert.Equal("interstitialFailedToReceiveAdEvent: no fill\nChartboost.showInterstitial(Default)\n", Capture(() => AdMobAndroidManager.interstitialFailedToReceiveAdEvent("no fill")));
        Assert.Equal("Chartboost.showInterstitial(Default)\n", Capture(() => Playhaven.contentRequestFailedEvent("main_menu", "no fill")));
    }

    [Fact]
    public void RateButtonClickOpensTheStoresRatingPage()
    {
        Assert.Contains("Application.OpenURL(market://details?id=" + Application.identifier + ")", Run("OnMouseUpAsButton"));
    }
}
