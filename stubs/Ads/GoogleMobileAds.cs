// Stand-in for the AdMob SDK (GoogleMobileAds.Api): no network. An ad loads when the host's AdMob switch
// says the network has one (Host.AdMobReady); a shown ad is used up and each one shown or hidden is written
// to the log. A rewarded video shown ends as watched and raises OnAdRewarded; the stand-in grants nothing.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class Ad
    {
        protected string kind, adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded && Host.AdMobReady;

        public void Show()
        {
            Host.Log.WriteLine("AdMob " + kind + " shown (" + adUnitId + ")");
            loaded = false;
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { kind = "banner"; this.adUnitId = adUnitId; }
        public void Hide() => Host.Log.WriteLine("AdMob banner hidden");
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { kind = "interstitial"; this.adUnitId = adUnitId; }
    }

    public class RewardBasedVideoAd : Ad
    {
        internal static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd { kind = "rewarded video" };
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        public new void Show()
        {
            base.Show();
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }
}
