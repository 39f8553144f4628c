/*
 * Grants HealthKits, Bullets or Coins after the player watches a rewarded video, trying Unity Ads
 * first and falling back to an AdMob rewarded ad. ShowUnityAddRewardedVideo stores the requested
 * kind in ForGiveReward; HandleShowResult or HandleRewardBasedVideoRewarded reads it, adds to the
 * PlayerPrefs totals, closes the matching dialogue and clears it. The AdMob ad object is a shared
 * singleton, so this component subscribes in Start, unsubscribes in OnDestroy and requests a new
 * ad after each AdMob reward.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityRewardeVideoAdGamePlay : MonoBehaviour
{
    /// <summary>
    /// Holds "HealthKits", "Bullets" or "Coins" between the show call and the reward callback; any
    /// other value, including empty, grants nothing.
    /// </summary>
    public string ForGiveReward;
    public GameObject ErrorText;
    public GameObject GameControllerGO;
    public GameObject DailyRewardButton;
    public GameObject RewardedBulletDialogueGO;

    private RewardBasedVideoAd rewardBasedVideo;
    public string admobRewardedVideoID;
    private string rewardedVideoID;
    private string zoneId = "rewardedVideo";

    // Use this for initialization
    void Start()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Listens to the shared ad also when an earlier level has already loaded it.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        // A load starts only when neither network has an ad ready, so entering a level while an
        // AdMob ad is still loaded starts no new request.
        if (!this.rewardBasedVideo.IsLoaded() && !Advertisement.IsReady())
        {
            this.RequestRewardBasedVideo(admobRewardedVideoID);
        }
        ForGiveReward = string.Empty;
    }

    // The ad outlives the level, so a destroyed level stops listening to it.
    void OnDestroy()
    {
        if (this.rewardBasedVideo != null)
            this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
    }

    //*************************Unity addRewarded Video**************************
    public void ShowUnityAddRewardedVideo(string watchVideoFor)
    {
        // Set before the ad is shown because the result callback arrives later and needs to know
        // which reward to grant.
        ForGiveReward = watchVideoFor;
        print("showVideo Ftn: "+ForGiveReward);
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show(zoneId, options);
        }
        else
        {
            ShowRewardBasedVideo();
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays out; on Failed or Skipped the stored kind stays until the
            // next show call replaces it.
            case ShowResult.Finished:
                if (ForGiveReward == "HealthKits")
                {
                    // This path gives 3 health kits, while the AdMob callback gives 10; bullets
                    // and coins are the same on both paths.
                    PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") + 3);
                    GameControllerGO.GetComponent<GameController>().cancelRewardedVideoDialogue();
                }
                else if (ForGiveReward == "Bullets")
                {
                    PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets") + 30);
                    Gun.giveRewards = true;

                    CancelRewardedVideoBulletsDialogue();
                }
                else if (ForGiveReward == "Coins")
                {
                    PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
                    DailyRewardButton.GetComponent<Image>().enabled = false;
                    DailyRewardButton.GetComponent<Button>().enabled = false;

                    // Records when the coins were granted, as the text of DateTime.ToBinary, which
                    // DateTime.FromBinary can turn back into a DateTime.
                    PlayerPrefs.SetString("sysStringNew", System.DateTime.Now.ToBinary().ToString());
                }
                ForGiveReward = string.Empty;

                break;
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
        }
    }






    //******* Admob ********
    public void RequestRewardBasedVideo(string rewardedID)
    {
        string adUnitId = rewardedID = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";

        this.rewardedVideoID = rewardedID;

        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        this.rewardBasedVideo.LoadAd(this.createAdRequest(), adUnitId);
    }

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    public void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            // With no AdMob ad loaded either, the error object is shown; CancelOopsDialogue hides
            // it again.
            ErrorText.SetActive(true);
        }
    }

    //*****************when ADmob video is completed,it rewards the player ***************************
    public  void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
		print("handle rewardBaseVideo : "+ForGiveReward);
        if (ForGiveReward == "HealthKits")
        {
			print("inside healthKit : "+ForGiveReward);

            PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") + 10);
            // A destroyed or unassigned GameObject tests false here, so a reward that arrives
            // after that object is gone is still counted without throwing.
            if (GameControllerGO)
            {
                GameControllerGO.GetComponent<GameController>().cancelRewardedVideoDialogue();
            }
        }
        else if (ForGiveReward == "Bullets")
        {
			print("inside bullets : "+ForGiveReward);
            
            PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets") + 30);
            Gun.giveRewards = true;
            CancelRewardedVideoBulletsDialogue();
        }
        else if (ForGiveReward == "Coins")
        {
			print("inside coins : "+ForGiveReward);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
            if (DailyRewardButton)
            {
                DailyRewardButton.GetComponent<Image>().enabled = false;
                DailyRewardButton.GetComponent<Button>().enabled = false;
            }
            PlayerPrefs.SetString("sysStringNew", System.DateTime.Now.ToBinary().ToString());
        }
		print("after if conditions: "+ForGiveReward);
        ForGiveReward = string.Empty;

        // Loads the next AdMob ad straight away, so one is ready for the next request.
        TryForAds();

    }


    // this is called when we want to reward player in editor 
    public void editorReward()
    {
        // Grants the same amounts as the AdMob callback for the stored kind, but requests no new
        // ad.
        print("handle rewardBaseVideo : " + ForGiveReward);
        if (ForGiveReward == "HealthKits")
        {
            print("inside healthKit : " + ForGiveReward);

            PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") + 10);
            if (GameControllerGO)
            {
                GameControllerGO.GetComponent<GameController>().cancelRewardedVideoDialogue();
            }
        }
        else if (ForGiveReward == "Bullets")
        {
            print("inside bullets : " + ForGiveReward);

            PlayerPrefs.SetInt("TotalBullets", PlayerPrefs.GetInt("TotalBullets") + 30);
            Gun.giveRewards = true;
            CancelRewardedVideoBulletsDialogue();
        }
        else if (ForGiveReward == "Coins")
        {
            print("inside coins : " + ForGiveReward);
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
            if (DailyRewardButton)
            {
                DailyRewardButton.GetComponent<Image>().enabled = false;
                DailyRewardButton.GetComponent<Button>().enabled = false;
            }
            PlayerPrefs.SetString("sysStringNew", System.DateTime.Now.ToBinary().ToString());
        }
        print("after if conditions: " + ForGiveReward);
        ForGiveReward = string.Empty;
    }

    public void RewardedVideoBulletsDialogue()
    {
        RewardedBulletDialogueGO.SetActive(true);
        // Pauses the game while the bullet offer is open; CancelRewardedVideoBulletsDialogue sets
        // timeScale back to 1, and both reward paths call it after granting bullets.
        Time.timeScale = 0;
    }
    public void CancelRewardedVideoBulletsDialogue()
    {
        RewardedBulletDialogueGO.SetActive(false);
        Time.timeScale = 1;
    }

	public void CancelOopsDialogue() {
		ErrorText.SetActive (false);
	}

    public void TryForAds()
    {
        this.RequestRewardBasedVideo(admobRewardedVideoID);
    }
}
