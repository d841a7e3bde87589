/*
 * Sets up banner, interstitial and rewarded ads from several ad SDKs through one persistent
 * component reached via Instance. Start subscribes to AdMob and Playhaven events, creates a bottom
 * banner, schedules a local notification through an Android plugin, then polls Unity Ads until it
 * is ready or times out. While isFree is set, showInterstitial requests an AdMob interstitial on
 * each call and alternates between Playhaven and Unity Ads using the static counter. Failures from
 * Unity Ads, Playhaven and the AdMob interstitial fall back to a Chartboost interstitial, and
 * OnDestroy removes the handlers Start added.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class Ads : MonoBehaviour
{
    /// <summary>
    /// Level-relative time at which readiness polling began; Start's loop compares the elapsed time
    /// against timeout.
    /// </summary>
    private float _startTime;
    public static Ads _instance;

    /// <summary>
    /// Gates ad setup in Start and every showInterstitial call; when false, Start only caches
    /// Chartboost more-apps and showInterstitial does nothing.
    /// </summary>
    bool isFree = true;

	private string PHandroidAppToken = "YOUR_PLAYHAVEN_ANDROID_TOKEN";
	private string PHandroidAppSecret = "YOUR_PLAYHAVEN_ANDROID_SECRET";
	private string PHiosAppToken = "YOUR_PLAYHAVEN_IOS_TOKEN";
	private string PHiosAppSecret = "YOUR_PLAYHAVEN_IOS_SECRET";

    private string admobAndroidBanner = "YOUR_ADMOB_ANDROID_BANNER_ID";
    private string admobAndroidInter = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
    private string UnityAndroidAdID = "YOUR_UNITY_ADS_ANDROID_ID";
    private string UnityiOSAdID = "YOUR_UNITY_ADS_IOS_ID";
	/// <summary>
	/// Static, so the alternation carries on across instances; it is incremented before use, so the
	/// first call sees 1 and shows Unity Ads, and the second sees 2 and shows Playhaven.
	/// </summary>
	public static int counter = 0;
    // Time it'll take the ad to fail to load automatically.
    float timeout = 15.0f;

    // Time to wait between checks on the progress of initialization.
    float _yieldTime = 1.0f;

    public static Ads Instance
    {
        get
        {
            // Unity's overloaded bool test treats a destroyed component as false, so a destroyed
            // instance is replaced rather than returned.
            if (!_instance)
            {
                // check if an Ads is already available in the scene graph
                _instance = FindObjectOfType(typeof(Ads)) as Ads;

                if (!_instance)
                {
					// Creates a host object when the scene has none, so the added component's
					// Start performs the SDK setup.
					GameObject obj = new GameObject ("Admanager");
					_instance = obj.AddComponent<Ads> ();
                }
                else
                {
                    // set a sensible name for the Ads GameObject
                    _instance.gameObject.name = "Admanager";
                }

                //make sure our singleton is persistent across levels in case we need it
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

   

    /// <summary>
    /// Runs as a coroutine, so waiting for Unity Ads does not block the frame; the rest of setup
    /// runs synchronously before the first yield.
    /// </summary>
    IEnumerator Start()
    {
        ChartboostSDK.Chartboost.cacheMoreApps(CBLocation.Default);
        if (isFree) {
            // Initialize UnityAds.
            if (Advertisement.isSupported) {
                Advertisement.allowPrecache = true;
                Advertisement.Initialize (UnityAndroidAdID);
            }
			AndroidJavaObject ajc = new AndroidJavaObject ("com.zeljkosassets.notifications.Notifier");
			ajc.CallStatic ("sendNotification", "Ninja Run 3D", "Ninja Run 3D ", "Love Ninja Hero  Let's Play Ninja Hero 3D ", 172800);

			ChartboostSDK.Chartboost.cacheMoreApps(CBLocation.Default);
			// Each subscription here is removed in OnDestroy; the two lists must stay in step, or
			// the class-level events keep a destroyed component referenced.
			AdMobAndroidManager.dismissingScreenEvent += dismissingScreenEvent;
			AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
			AdMobAndroidManager.leavingApplicationEvent += leavingApplicationEvent;
			AdMobAndroidManager.presentingScreenEvent += presentingScreenEvent;
			AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
			
			AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;
			AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
			AdMobAndroidManager.interstitialLeavingApplicationEvent += interstitialLeavingApplicationEvent;
			AdMobAndroidManager.interstitialPresentingScreenEvent += interstitialPresentingScreenEvent;
			AdMobAndroidManager.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
			
			AdMobAndroid.createBanner(admobAndroidBanner, AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);



            Playhaven.init(PHandroidAppToken, PHandroidAppSecret);
            Playhaven.contentRequestFailedEvent += contentRequestFailedEvent;

            _startTime = Time.timeSinceLevelLoad;
            // Checks once per _yieldTime; with 15 and 1, that is roughly fifteen checks before
            // giving up.
            while (!Advertisement.isReady()) {
                // If this has been waiting for longer than the timeout,
                // stop trying and give up. The game can move on since ads
                // aren't *that* important.
                if (Time.timeSinceLevelLoad - _startTime > timeout) {
                    Debug.LogWarning ("Unity Ads failed to initialize in a timely manner. Ad will not be shown on load.");
                    break;
                }
                // Otherwise, wait a bit before checking to see if Unity Ads is
                // ready to display the ad.
                yield return new WaitForSeconds (_yieldTime);
            }
        }

    }
	public void showUnityRewardVideo()
	{
		// Shows only when the zone is ready; otherwise the call does nothing and has no fallback.
		if (Advertisement.isReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone");
		}
	}
    public void showInterstitial()
    {

        if (isFree)
        {
			counter++;
			showAdmob();
			// Even counts go to Playhaven and odd counts to Unity Ads, while AdMob is requested on
			// every call.
			if (counter % 2 == 0) {
				showPlayhaven();
			} else {
				showUnity();
			}

        }
    
    }

    public void showUnity()
    {
        
        // This is our handler for the async ad Engagement load
        // We pass this as an argument when we call Show, below
        ShowOptions options = new ShowOptions();
        options.pause = true;
        // Only Failed triggers the Chartboost fallback; Skipped and Finished results are ignored.
        options.resultCallback = result =>
        {
            if (result == ShowResult.Failed)
            {
				ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default); 
            }
        };

        // Show unity ads with our options   

        Advertisement.Show(null, options);
    }

    public void showPlayhaven()
    {
		// If this request fails, contentRequestFailedEvent shows a Chartboost interstitial
		// instead.
		Playhaven.sendContentRequest( "main_menu", true, true, null );


    }

    public void showChartboost()
    {
        Chartboost.showInterstitial(CBLocation.HomeScreen);
    }

    public void showAdmob()
    {
        // Only starts loading; interstitialReceivedAdEvent displays the ad once it arrives, and a
        // load failure switches to Chartboost.
        AdMobAndroid.requestInterstital(admobAndroidInter);
    }

	void contentRequestFailedEvent(string placement, string error)
	{
		ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// Mirrors Start's subscriptions one for one so the class-level events stop calling into this
	/// destroyed component.
	/// </summary>
	void OnDestroy()
	{
		AdMobAndroidManager.dismissingScreenEvent -= dismissingScreenEvent;
		AdMobAndroidManager.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		AdMobAndroidManager.leavingApplicationEvent -= leavingApplicationEvent;
		AdMobAndroidManager.presentingScreenEvent -= presentingScreenEvent;
		AdMobAndroidManager.receivedAdEvent -= receivedAdEvent;
		AdMobAndroidManager.interstitialDismissingScreenEvent -= interstitialDismissingScreenEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		AdMobAndroidManager.interstitialLeavingApplicationEvent -= interstitialLeavingApplicationEvent;
		AdMobAndroidManager.interstitialPresentingScreenEvent -= interstitialPresentingScreenEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		Playhaven.contentRequestFailedEvent -= contentRequestFailedEvent;
	}

    void Update()
    {

    }

	
	
	static Action<ShowResult> al;
	
	void dismissingScreenEvent()
	{
		UnityEngine.Debug.Log( "dismissingScreenEvent" );
	}
	
	void failedToReceiveAdEvent( string error )
	{
		UnityEngine.Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	
	void leavingApplicationEvent()
	{
		UnityEngine.Debug.Log( "leavingApplicationEvent" );
	}
	
	void presentingScreenEvent()
	{
		UnityEngine.Debug.Log( "presentingScreenEvent" );
	}
	
	void receivedAdEvent()
	{
		UnityEngine.Debug.Log( "receivedAdEvent" );
	}
	
	
//	 --- INTERSTITIAL EVENTS ---
	
	void interstitialDismissingScreenEvent()
	{
		UnityEngine.Debug.Log( "interstitialDismissingScreenEvent" );
	}
	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		UnityEngine.Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
		// Failure to load the AdMob interstitial falls back to Chartboost, the same fallback used
		// for Unity Ads and Playhaven.
		ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
	}
	
	void interstitialLeavingApplicationEvent()
	{
		UnityEngine.Debug.Log( "interstitialLeavingApplicationEvent" );
	}
	
	void interstitialPresentingScreenEvent()
	{
		UnityEngine.Debug.Log( "interstitialPresentingScreenEvent" );
	}
	
	void interstitialReceivedAdEvent()
	{
		UnityEngine.Debug.Log( "interstitialReceivedAdEvent" );

		// Rechecks readiness before displaying, so a received event without a ready ad shows
		// nothing.
		if( AdMobAndroid.isInterstitalReady() )
			AdMobAndroid.displayInterstital();
	}
	
}
