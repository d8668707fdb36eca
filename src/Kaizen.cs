using ChartboostSDK;
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Advertisements;


public class Kaizen : MonoBehaviour {
    
    [Header("Admob")]
    public bool isWithBanner = true;

    [Header("Unity")]
    public string UnityID;

    public string BannerID;
    public string InterstialID;
    public string RewaredVideoID;

    public string AppID;
    

    private bool adInited;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private NativeExpressAdView nativeExpressAdView;
    private RewardBasedVideoAd rewardBasedVideo;

    
    private float deltaTime = 0.0f;
    private static string outputMessage = string.Empty;

    public static Kaizen Ads;


    public static string OutputMessage {
        set { outputMessage = value; }
    }

    public static int PLAYER_CASH = 0;

    void Awake()
    {
        // if an instance already exists and it's not this then delete this
        if (!Ads)
        {
            Ads = this;
        }
        else
        {
            Destroy(gameObject);
        }
        //make this persistent
        DontDestroyOnLoad(transform.gameObject);

        PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
    }

    public void Start()
    {
        string appId = AppID;
#if UNITY_ANDROID
                appId = AppID;
#elif UNITY_IPHONE
                appId = "ca-app-pub-3940256099942544~1458002511";
#else
                appId = "unexpected_platform";
#endif

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // request banner,interstial,rewarded video
        if (isWithBanner)
        {
            showBanner();
        }
        RequestInterstitial();
        RequestRewardBasedVideo();
        CashChartboostAd();

        Advertisement.Initialize(UnityID);
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
    }



    public void ShowGamePauseAd()
    {
        
    }

    public void ShowLevelCompleteAd()
    {
        ShowAdMobInterstitial();
    }

    public void ShowLevelFailedAd()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            showChartboostAd();
        }
        else
        {
            ShowAdMobInterstitial();
        }
    }

    public void ShowBackToMainAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            ShowAdMobInterstitial();
        }
    }

  
    private void showApplovinAd()
    {
        AppLovin.ShowInterstitial();
    }

    public void showChartboostAd()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        AdRequest request = new AdRequest.Builder()
            .Build();

        return request;
    }

    private void RequestBanner()
    {
        string adUnitId = BannerID;
#if UNITY_ANDROID
                adUnitId = BannerID;
#elif UNITY_IPHONE
                adUnitId = "ca-app-pub-3940256099942544/2934735716";
#else
                adUnitId = "unexpected_platform";
#endif

        // Clean up banner before reusing
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Create a smart banner at top of the screen
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;


        // Load a banner ad.
        bannerView.LoadAd(this.CreateAdRequest());
    }

    public void HideBanner()
    {
        bannerView.Destroy();
    }

    public void showBanner()
    {
        RequestBanner();
        bannerView.Show();
    }

    private void RequestInterstitial()
    {
        string adUnitId = InterstialID;
#if UNITY_ANDROID
                adUnitId =InterstialID;
#elif UNITY_IPHONE
                adUnitId = "ca-app-pub-3940256099942544/4411468910";
#else
                adUnitId = "unexpected_platform";
#endif

        // Clean up interstitial before using it
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(this.CreateAdRequest());
    }

    private void RequestNativeExpressAdView()
    {
        string adUnitId = "ca-app-pub-3940256099942544/1072772517";
        // Clean up native express ad before reusing
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }

        // Create a 320x150 native express ad at top of the screen
        nativeExpressAdView = new NativeExpressAdView(adUnitId,new AdSize(320,150),AdPosition.Top);

        // Register for ad events.
        nativeExpressAdView.OnAdLoaded += HandleNativeExpressAdLoaded;
        nativeExpressAdView.OnAdFailedToLoad += HandleNativeExpresseAdFailedToLoad;
        nativeExpressAdView.OnAdOpening += HandleNativeExpressAdOpened;
        nativeExpressAdView.OnAdClosed += HandleNativeExpressAdClosed;
        nativeExpressAdView.OnAdLeavingApplication += HandleNativeExpressAdLeftApplication;


        // Load a native express ad.
        nativeExpressAdView.LoadAd(this.CreateAdRequest());
    }


    private void RequestRewardBasedVideo()
    {
        string adUnitId = RewaredVideoID;
#if UNITY_ANDROID
                 adUnitId = RewaredVideoID;
#elif UNITY_IPHONE
                 adUnitId = "ca-app-pub-3940256099942544/1712485313";
#else
                 adUnitId = "unexpected_platform";
#endif

        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    public void ShowAdMobInterstitial()
    {
        if (!this.interstitial.IsLoaded())
            RequestInterstitial();
        else
            this.interstitial.Show();
    }

    public void ShowRewardBasedVideo()
    {
        if (!rewardBasedVideo.IsLoaded())
        {
            print("Reward based video ad is not ready yet");
            ShowUnityRewardedVideo();
            RequestRewardBasedVideo();
        }
        else
        {
            rewardBasedVideo.Show();
        }
    }

    private void ShowUnityRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        Debug.Log("Reward");
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                rewardPlayerNow();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        // Handle the ad loaded event.
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
        // Handle the ad failed to load event.
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
        // Handle the ad opened event.
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
        // Handle the ad closed event.
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
        // Handle the ad left application event.
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
             "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region NativeExpress ad callback handlers

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }
    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        rewardPlayerNow();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }


    /// <summary>
    /// chartbost caching
    /// </summary>
    private void CashChartboostAd()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        Debug.Log("Cashing ChartBost Ad now");
    }


    public void rewardPlayerNow()
    {
       
        PLAYER_CASH = PlayerPrefs.GetInt("playerCash") + 5000;
        PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
        Invoke("RequestRewardBasedVideo", 2f);
        Invoke("reloadCurrentlevel", 2);
    }

    void reloadCurrentlevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    #endregion
}
