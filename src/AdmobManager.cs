/*
 * Loads and shows banner, interstitial and rewarded video ads through Google Mobile Ads, using
 * only the Android app and unit IDs. Start sends one request of each kind. Each load flag is set
 * to true when a request is sent and set back to false by that ad's failure handler. While any
 * flag is false, Update re-requests every RetryPeriod seconds. The show methods keep the caller's
 * callback and run it once, when the ad opens, rewards or fails to load, or run it at once if
 * nothing is loaded.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Admobのリクエストなどを行うクラス.
/// </summary>
public class AdmobManager : SingletonMonoBehaviour<AdmobManager>
{
    /// <summary>
    /// ShowInterstitial runs this callback in one of three cases: when the ad opens, when a load
    /// fails while a show is pending, or at once when no interstitial is loaded.
    /// </summary>
    public delegate void OnCompleteInterstitial();

    /// <summary>
    /// The argument is true only from the reward event, and false when the video was not loaded or
    /// failed to load.
    /// </summary>
    public delegate void OnCompleteReward(bool rewarded);

    [SerializeField]
    private string iosAppId;

    [SerializeField]
    private string androidAppId;

    [SerializeField]
    private string iosBannerUnitId;

    [SerializeField]
    private string androidBannerUnitId;

    [SerializeField]
    private string iosInterstitialUnitId;

    [SerializeField]
    private string androidInterstitialUnitId;

    [SerializeField]
    private string iosRewardUnitId;

    [SerializeField]
    private string androidRewardUnitId;

    /// <summary>
    /// Only one callback of each kind is pending at a time; a second Show call replaces the first
    /// before it has run.
    /// </summary>
    private OnCompleteInterstitial onCompleteInterstitial;
    private OnCompleteReward      onCompleteReward;

    private BannerView               bannerView;
    private InterstitialAd           interstitial;
    private RewardBasedVideoAd       rewardBasedVideo;

    /// <summary>
    /// Seconds between retry rounds in Update.
    /// </summary>
    private const float RetryPeriod = 5.0f;

    private float elapsedTime;

    /// <summary>
    /// True while a request is outstanding or has succeeded; only the failure handlers set these
    /// flags to false.
    /// </summary>
    private bool loadBanner;
    private bool loadInterstitial;
    private bool loadReward;

    /// <summary>
    /// 初期化処理.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Awake runs before Start, so AppLovin mediation is initialized before
        // MobileAds.Initialize is called.
        GoogleMobileAds.Api.Mediation.AppLovin.AppLovin.Initialize();
        // All three flags start true, so Update does nothing until a failure handler clears one of
        // them.
        loadBanner       = true;
        loadInterstitial = true;
        loadReward       = true;
        elapsedTime      = 0.0f;
    }

    /// <summary>
    /// 最初のフレーム更新の前に処理を行う.
    /// </summary>
    private void Start ()
    {
        string appId = this.androidAppId;

        MobileAds.SetiOSAppPauseOnBackground(true);
        MobileAds.Initialize(appId);

        // RewardBasedVideoAd.Instance is one shared object, so its handlers are added once here,
        // whereas banners and interstitials are recreated and re-subscribed on every request.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Rewarded video ad is given a reward.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Rewarded video ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Rewarded video ad has failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;

        RequestBanner();
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    private void Update()
    {
        // Returning here also leaves elapsedTime unchanged, so the retry timer only counts while a
        // failure is outstanding.
        if (loadBanner == true && loadInterstitial == true && loadReward == true)
        {
            return;
        }

        // For example, at 60 fps the timer reaches 5.0 after about 300 frames, is reset to 0, and
        // one round of retries runs.
        this.elapsedTime += Time.deltaTime;
        if(this.elapsedTime >= AdmobManager.RetryPeriod)
        {
            this.elapsedTime = 0.0f;
        }
        else
        {
            return;
        }

        // A null bannerView also triggers a request, even when its flag is true; with an empty
        // unit ID, RequestBanner returns at once, so this repeats every round.
        if (this.bannerView == null || this.loadBanner == false)
        {
            this.loadBanner = true;
            RequestBanner();
        }
            
        if (this.interstitial == null || this.loadInterstitial == false)
        {
            this.loadInterstitial = true;
            RequestInterstitial();
        }

        // This re-requests whenever no video is ready, even if loadReward is still true.
        if (this.rewardBasedVideo.IsLoaded() == false || this.loadReward == false)
        {
            this.loadReward = true;
            RequestRewardBasedVideo();
        }
    }

    private void OnDestroy()
    {
        if (this.bannerView != null)
        {
            // Native ad views are released together with this object.
            this.bannerView.Destroy();
        }

        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
    }

    private AdRequest CreateAdRequest()
    {
        // A plain request with no extra targeting, built anew for each load.
        return new AdRequest.Builder().Build();
    }

    #region Banner
    /// <summary>
    /// バナー広告の読み込みを行う.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = this.androidBannerUnitId;
        if (string.IsNullOrEmpty(adUnitId))
        {
            return;
        }

        // The old banner is destroyed first so that only one banner view exists at a time.
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }

        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Only the failure event is handled; a successful load leaves loadBanner true.
        this.bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        this.bannerView.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// バナー広告の読み込みに失敗した際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        this.loadBanner = false;
    }
    #endregion Banner

    #region Interstitial
    /// <summary>
    /// インタースティシャル広告の読み込みを行う.
    /// </summary>
    private void RequestInterstitial()
    {
        string adUnitId = this.androidInterstitialUnitId;
        if (string.IsNullOrEmpty(adUnitId))
        {
            return;
        }

        // Clean up interstitial before using it
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        // A fresh InterstitialAd is created for each load, and its handlers are attached again.
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when the ad is shown.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpening;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;

        this.interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// インタースティシャル広告の表示を行う.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void ShowInterstitial(OnCompleteInterstitial callback)
    {
        if (this.interstitial != null && this.interstitial.IsLoaded())
        {
            // The callback is stored and then run by HandleInterstitialOpening or
            // HandleInterstitialFailedToLoad.
            this.onCompleteInterstitial = callback;
            this.interstitial.Show();
        }
        else
        {
            // コールバックは常に呼びたいため呼び出しておく
            callback();
        }
    }

    /// <summary>
    /// インタースティシャル広告の表示を開始した際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleInterstitialOpening(object sender, EventArgs args)
    {
        if(this.onCompleteInterstitial != null)
        {
            // The callback runs when the ad opens, not when it closes; reloading happens
            // separately on close.
            this.onCompleteInterstitial();
            this.onCompleteInterstitial = null;
        }
    }

    /// <summary>
    /// インタースティシャル広告が閉じられた際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // The shown ad is used up, so the next one is loaded; RequestInterstitial destroys the old
        // instance.
        RequestInterstitial();
    }

    /// <summary>
    /// インタースティシャル広告の読み込みに失敗した際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Clearing the flag lets Update retry the load within RetryPeriod seconds.
        loadInterstitial = false;

        // コールバックは常に呼びたいため呼び出しておく
        if (this.onCompleteInterstitial != null)
        {
            this.onCompleteInterstitial();
            this.onCompleteInterstitial = null;
        }
    }
    #endregion Interstitial

    #region RewardBasedVideo
    /// <summary>
    /// 報酬付き動画広告の読み込みを行う.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = this.androidRewardUnitId;
        if (string.IsNullOrEmpty(adUnitId))
        {
            return;
        }

        // Load Ad
        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId );
    }

    /// <summary>
    /// 報酬付き動画広告の表示を行う.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void ShowRewardBasedVideo(OnCompleteReward callback)
    {
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            this.onCompleteReward = callback;
            rewardBasedVideo.Show();
        }
        else
        {
            // With nothing loaded, the caller receives false at once.
            callback(false);
        }
    }

    /// <summary>
    /// 報酬付き動画広告が閉じられた際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // The pending callback is not run on close, so a video closed without a reward leaves
        // onCompleteReward set until a later reward or load failure.
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// 報酬付き動画広告を見た後に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if(this.onCompleteReward != null)
        {
            this.onCompleteReward(true);
            this.onCompleteReward = null;
        }
    }

    /// <summary>
    /// 報酬付き動画広告の読み込みにが失敗した際に呼ばれる.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        loadReward = false;

        if (this.onCompleteReward != null)
        {
            // On a load failure, any pending caller is told that no reward was given.
            this.onCompleteReward(false);
            this.onCompleteReward = null;
        }
    }
    #endregion RewardBasedVideo
}
