/*
 * Checks the mission selection screen against the cleared-level prefs: which mission entries and
 * lock images show, the briefing for a chosen mission, the async loading bar and the Escape key.
 * Select starts an empty run and marks its levels cleared before loading the scene, so the scene's
 * start sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MissionSelectionTests
{
    static void Select(params string[] clearedLevels)
    {
        Game.Start();
        foreach (string level in clearedLevels) PlayerPrefs.SetString(level + "Clear", "true");
        Game.Do("load MissionSelection", "wait 0.1");
    }

    [Fact]
    public void S1_ClearedMissionsAreHiddenByTheScriptsOwnMapping()
    {
        // Clearing levels 4, 8 and 9 hides entries 3, 4 and 5, so an entry's number is not its
        // level's number.
        Select("level4", "level8", "level9");
        Assert.False(Active("MissionEntry3") || Active("MissionEntry4") || Active("MissionEntry5"));
        Assert.True(Active("MissionEntry1") && Active("MissionEntry2") && Active("MissionEntry6") && Active("MissionEntry7"));
        // Music plays, and both a banner and an interstitial ad are logged.
        Assert.True(Active("BGMusic"));
        Assert.Contains("AdMob banner shown", Game.Log.ToString());
        Assert.Contains("AdMob interstitial shown", Game.Log.ToString());
    }

    [Fact]
    public void S2_AChosenMissionShowsItsBriefing()
    {
        Select();
        // Mission 1's briefing shows by default. Picking Level8 shows the Mission 4 header and its
        // text.
        Assert.Equal("Mission 1 :", Game.Get<Text>("BriefingHeader").text);
        Game.Do("click Level8");
        Assert.Equal("Mission 4:", Game.Get<Text>("BriefingHeader").text);
        Assert.StartsWith("Enemy forces plan to \nattack", Game.Get<Text>("BriefingText").text);
    }

    [Fact]
    public void S3_TheLoadingBarFollowsTheAsyncLoadThenTheLevelLoads()
    {
        Select();
        // The shown percent equals the bar's x scale times 100, rounded. It rises over the next
        // 0.2 s, and Level2 is loaded within 1 s more.
        Game.Do("click Level2", "click StartMission", "wait 0.2");
        Assert.True(Active("LoadingBar"));
        string first = Game.Get<Text>("LoadingPercent").text;
        float scale = Game.Get<Image>("LoadingBarFill").rectTransform.localScale.x;
        Assert.Equal(first, (int)System.Math.Round(scale * 100) + "%");
        Game.Do("wait 0.2");
        Assert.True(int.Parse(Game.Get<Text>("LoadingPercent").text.TrimEnd('%')) > int.Parse(first.TrimEnd('%')));
        Game.Do("wait 1");
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void S4_EscapeLoadsStoreUnlessALoadIsUnderWay()
    {
        Select();
        // Escape is ignored once StartMission has begun a load. Without a load under way, it loads
        // Store.
        Game.Do("click StartMission", "key Escape");
        Assert.Equal("MissionSelection", Application.loadedLevelName);
        Select();
        Game.Do("key Escape");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void S5_TheHelpArrowShowsWhileFirstTimeInstallIsTrue()
    {
        Select();
        // FirstTimeInstall is saved as True on the first visit, and the help arrow shows. Once it
        // is set to False, a reload hides the arrow.
        Assert.Equal("True", PlayerPrefs.GetString("FirstTimeInstall"));
        Assert.True(Active("HelpArrow"));
        PlayerPrefs.SetString("FirstTimeInstall", "False");
        Game.Do("load MissionSelection", "wait 0.1");
        Assert.False(Active("HelpArrow"));
    }

    [Fact]
    public void S6_ClearedLevelsOneToFourShowTheirUnlockedImages()
    {
        // Clearing levels 1 and 3 swaps their locked images for unlocked ones, while level 2 stays
        // locked.
        Select("level1", "level3");
        Assert.True(Active("UnlockedMission1") && Active("UnlockedMission3") && Active("LockedMission2"));
        Assert.False(Active("LockedMission1") || Active("LockedMission3") || Active("UnlockedMission2"));
    }
}
