// A plain stand-in for the ad networks that Ads calls: Unity Ads, Chartboost, AdMob and Playhaven.
// Each member reports its call through Debug.Log and reaches no network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool allowPrecache;
        static bool initialized;

        public static void Initialize(string appId)
        {
            Debug.Log("Advertisement.Initialize(" + appId + ")");
            initialized = true;
        }

        /// <summary>
        /// The zone id is ignored in this stub, and readiness is one flag for every zone, whereas
        /// Unity Ads reports readiness per placement.
        /// </summary>
        public static bool isReady(string zoneId = null)
        {
            return initialized && isSupported;
        }

        public static void Show(string zoneId = null, ShowOptions options = null)
        {
            Debug.Log("Advertisement.Show(" + (zoneId ?? "default zone") + (options != null && options.pause ? ", paused" : "") + ")");
            if (options != null && options.resultCallback != null)
                options.resultCallback(isReady(zoneId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default,
        HomeScreen
    }

    public static class Chartboost
    {
        public static void cacheMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost.cacheMoreApps(" + location + ")");
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost.showInterstitial(" + location + ")");
        }
    }
}

public enum AdMobAndroidAd
{
    smartBanner
}

public enum AdMobAdPlacement
{
    BottomCenter
}

public static class AdMobAndroidManager
{
    public static Action dismissingScreenEvent, leavingApplicationEvent, presentingScreenEvent, receivedAdEvent;
    public static Action<string> failedToReceiveAdEvent;
    public static Action interstitialDismissingScreenEvent, interstitialLeavingApplicationEvent, interstitialPresentingScreenEvent, interstitialReceivedAdEvent;
    public static Action<string> interstitialFailedToReceiveAdEvent;
}

public static class AdMobAndroid
{
    static bool interstitialLoaded;

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        Debug.Log("AdMobAndroid.createBanner(" + adUnitId + ", " + type + ", " + placement + ")");
        // Raised during the call in this stub, while the AdMob plug-in raises it later, once a
        // banner has loaded.
        if (AdMobAndroidManager.receivedAdEvent != null)
            AdMobAndroidManager.receivedAdEvent();
    }

    public static void requestInterstital(string adUnitId)
    {
        Debug.Log("AdMobAndroid.requestInterstital(" + adUnitId + ")");
        interstitialLoaded = true;
        if (AdMobAndroidManager.interstitialReceivedAdEvent != null)
            AdMobAndroidManager.interstitialReceivedAdEvent();
    }

    public static bool isInterstitalReady()
    {
        return interstitialLoaded;
    }

    public static void displayInterstital()
    {
        Debug.Log("AdMobAndroid.displayInterstital()");
        interstitialLoaded = false;
    }
}

public static class Playhaven
{
    public static Action<string, string> contentRequestFailedEvent;

    public static void init(string token, string secret)
    {
        Debug.Log("Playhaven.init(" + token + ", " + secret + ")");
    }

    public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, string> options)
    {
        Debug.Log("Playhaven.sendContentRequest(" + placement + ", " + showsOverlayImmediately + ", " + shouldAnimate + ")");
    }
}
