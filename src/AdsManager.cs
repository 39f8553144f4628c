using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// One ads manager for the whole game: it lives across scene loads and shows the AdMob banner and
/// interstitial and the Unity Ads video.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	public string bannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public string interstitialID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	private BannerView bannerView;
	private InterstitialAd interstitial;

	void Awake () {
		// A scene's own copy steps aside when one already lives from an earlier scene.
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
		RequestInterstitial();
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd(interstitialID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void showBanner () {
		bannerView.Show();
	}

	public void hideBanner () {
		bannerView.Hide();
	}

	public void ShowInterstitail () {
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		// An interstitial can be shown only once, so the next one is requested now.
		RequestInterstitial();
	}

	public void ShowUnityAdd () {
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
}
