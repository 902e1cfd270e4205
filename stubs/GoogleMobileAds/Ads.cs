// Stand-in for the Google Mobile Ads plug-in: there is no ad network here. A load succeeds while
// Application.internetReachability is not NotReachable, else it raises OnAdFailedToLoad; showing a
// loaded ad prints it and raises the events an ad raises; a shown ad is no longer loaded.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing in this stub, whereas the Google Mobile Ads plug-in starts its SDK for the
        /// given app ID before ads are requested.
        /// </summary>
        public static void Initialize(string appId)
        {
        }

        public static void SetiOSAppPauseOnBackground(bool pause)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }

        public double Amount { get; set; }
    }

    /// <summary>What every ad kind shares: its unit and whether a load succeeded.</summary>
    public abstract class Ad
    {
        protected string adUnitId;
        protected bool loaded;

        protected Ad(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Load(string kind)
        {
            // The result is set at once, inside LoadAd, from network reachability alone, whereas
            // the plug-in loads over the network and reports the result later.
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            if (!loaded)
            {
                Debug.Log("Ad: " + kind + " " + adUnitId + " failed to load (no network)");
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }
    }

    public class BannerView : Ad
    {
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId)
        {
            this.position = position;
        }

        /// <summary>A loaded banner shows at once.</summary>
        public void LoadAd(AdRequest request)
        {
            Load("banner");
            if (loaded)
            {
                Debug.Log("Ad: banner " + adUnitId + " shown at the " + position.ToString().ToLowerInvariant());
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            Load("interstitial");
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("Ad: interstitial " + adUnitId + " shown");
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        private static RewardBasedVideoAd instance;

        private RewardBasedVideoAd() : base("")
        {
        }

        /// <summary>One shared video for the whole app.</summary>
        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        /// <summary>Forgets the shared video and its handlers, when the player starts over.</summary>
        internal static void Forget()
        {
            instance = null;
        }

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load("rewarded video");
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("Ad: rewarded video " + adUnitId + " shown to the end");
                // The reward is always type "hint" and amount 1 here, whereas the plug-in passes
                // the type and amount configured for the ad unit.
                OnAdRewarded?.Invoke(this, new Reward { Type = "hint", Amount = 1 });
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public static class AppLovin
    {
        public static void Initialize()
        {
        }
    }
}
