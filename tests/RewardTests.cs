/*
 * Covers the rewarded videos and the daily coin reward. WatchForKits sets the kit total to zero
 * before each attempt, so each total read back is that one reward alone. The ads commands switch a
 * video source off, and the switch holds across later loads in the same run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RewardTests
{
    static void WatchForKits(params string[] before)
    {
        PlayerPrefs.SetInt("TotalHealthKits", 0);
        Game.Do(before);
        Game.Do("wait 0.1", "click HealthKit", "click WatchVideoHealth");
    }

    [Fact]
    public void R1_HealthKitsFromUnityThenAdMobThenNeither()
    {
        Game.Start();
        // The first source gives 3 kits, closes the offer and restores time. With that source off,
        // the second source gives 10, in Level2 as well. With both off nothing is given, and the
        // Oops panel shows until it is cancelled.
        WatchForKits("load Level1");
        Assert.Equal(3, PlayerPrefs.GetInt("TotalHealthKits"));
        Assert.False(Active("VideoOffer"));
        Assert.Equal(1, Time.timeScale);
        WatchForKits("ads unity off", "load Level1");
        Assert.Equal(10, PlayerPrefs.GetInt("TotalHealthKits"));
        Assert.False(Active("VideoOffer"));
        WatchForKits("load Level2");
        Assert.Equal(10, PlayerPrefs.GetInt("TotalHealthKits"));
        WatchForKits("ads admob off");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalHealthKits"));
        Assert.True(Active("Oops"));
        Game.Do("click OopsCancel");
        Assert.False(Active("Oops"));
    }

    [Fact]
    public void R2_WatchedBulletsAdGivesThirtyAndClosesTheOffer()
    {
        // The bullets offer stops time. Watching sets bullets to 30, flags rewards for the gun,
        // closes the offer and restores time.
        Game.Start("load Level2", "wait 0.1", "send UnityRewarded RewardedVideoBulletsDialogue");
        Assert.True(Active("BulletOffer"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click WatchBullets");
        Assert.Equal(30, PlayerPrefs.GetInt("TotalBullets"));
        Assert.True(Gun.giveRewards);
        Assert.False(Active("BulletOffer"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void R3_TheDailyCoinsAreGivenOnceAndTheClaimTimeStored()
    {
        // The claim gives 1000 coins, disables the button and its image, and stores the claim time
        // as a DateTime binary string. A second click then finds no enabled button, and cash stays
        // at 1000.
        Game.Start("load Level1", "wait 0.1", "click DailyReward");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(Game.Get<Button>("DailyReward").enabled || Game.Get<Image>("DailyReward").enabled);
        Assert.True(System.DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysStringNew"))) > System.DateTime.Now.AddMinutes(-1));
        Assert.Contains("no active, enabled button", Game.Do("click DailyReward"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void R4_TheEditorRewardGivesWhatAdMobGives()
    {
        // With both sources off, the editor reward message gives the same 10 kits and closes the
        // offer.
        Game.Start("ads unity off", "ads admob off");
        WatchForKits("load Level1");
        Game.Do("send UnityRewarded editorReward");
        Assert.Equal(10, PlayerPrefs.GetInt("TotalHealthKits"));
        Assert.False(Active("VideoOffer"));
    }
}
