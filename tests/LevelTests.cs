/*
 * Plays levels through their HUD, end-of-mission screens, pause menu, health-kit use and scene
 * changes, checking on-screen texts and saved prefs. Most tests go through Play. It starts an
 * empty run, writes the kit and bullet totals to PlayerPrefs, and only then loads the level, so
 * the level's startup reads those values. G2 also runs the whole program twice against its prefs
 * file to show that a cleared level persists between runs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    static string Text(string name) => Game.Get<Text>(name).text;

    static void Play(string level, int kits = 0)
    {
        // The prefs are written after the reset and before the level loads.
        Game.Start();
        PlayerPrefs.SetInt("TotalHealthKits", kits);
        PlayerPrefs.SetInt("TotalBullets", 25);
        Game.Do("load " + level, "wait 0.1");
    }

    [Fact]
    public void G1_TheHudCountsEnemiesBulletsKitsAndShowsArmour()
    {
        Play("Level1", 2);
        // At the start the HUD shows three enemies, the 25 stored bullets and the kit count. With
        // ArmourEquipped unset, both armour bars are shown.
        Assert.Equal(new[] { "3", "25", "2" }, new[] { Text("EnemiesCounter"), Text("BulletsCounter"), Text("HealthKitCount") });
        Assert.True(Active("ArmourBarBG") && Active("ArmourBarFG"));
        // A fill of 0.019 is expected to leave PlayerHealth at 1 without ending the game. A fill
        // of 0.009 ends it.
        Game.Do("destroy Jeep", "set HealthBar.Image.fillAmount 0.019", "wait 0.1");
        Assert.Equal("2", Text("EnemiesCounter"));
        Assert.Equal(1, GameController.PlayerHealth);
        Assert.False(GameController.isGameOver);
        Game.Do("set HealthBar.Image.fillAmount 0.009", "wait 0.1");
        Assert.True(GameController.isGameOver);
        // Saving armour level 5 before a reload hides the armour foreground bar.
        PlayerPrefs.SetInt("ArmourEquipped", 5);
        Game.Do("load Level1", "wait 0.1");
        Assert.False(Active("ArmourBarFG"));
    }

    [Fact]
    public void G2_MissionCompleteAwardsCoinsOnceAndMarksTheLevelCleared()
    {
        Play("Level2");
        PlayerPrefs.SetInt("LevelLoadNow", 4);
        // The complete menu appears between 1.9 s and 2.9 s after the last enemy dies.
        Game.Do("set GameController.enemyKilled 3", "destroy Truck", "destroy Jeep", "destroy Guard", "wait 1.9");
        Assert.False(Active("MissionCompleteMenu"));
        Game.Do("wait 1");
        Assert.True(Active("MissionCompleteMenu") && !Active("GamePlayCanvas"));
        // Three kills give a score of 150 and coins of 90, which is 50 and 30 per kill (G3 gives
        // 50 and 30 for one kill). The 500 bonus plus the 90 coins make 590 on a starting cash
        // total of zero.
        Assert.Equal(new[] { " 3", " 150", " 90", " 500", " 590" }, new[] { Text("MC_Kills"), Text("MC_Score"), Text("MC_Coins"), Text("MC_Bonus"), Text("MC_TotalCoins") });
        Game.Do("wait 3");
        // Three seconds later the results are saved: 590 cash, level2 cleared, LevelLoadNow
        // advanced from 4 to 5, and AllLevelsClear set.
        Assert.Equal(590, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("true", PlayerPrefs.GetString("level2Clear"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelLoadNow"));
        Assert.Equal(1, PlayerPrefs.GetInt("AllLevelsClear"));
        Assert.True(Game.Get<AudioSource>("MissionCongratsLine").enabled && Game.Get<AudioSource>("MissionCompleteSound").enabled);
        Assert.False(Active("BGGamePlayMusic"));
        Assert.True(Active("MC_Lights"));
        // Deleting the prefs file makes the first full run start from defaults. Clearing Level2
        // there and quitting writes the file, and the second run's mission screen reads it,
        // showing mission 2 unlocked and its entry hidden.
        File.Delete("playerprefs.txt");
        Game.Run("load Level2\nwait 0.1\ndestroy Truck\ndestroy Jeep\ndestroy Guard\nwait 2.5\nquit");
        Game.Run("load MissionSelection\nwait 0.2");
        Assert.True(Active("UnlockedMission2") && !Active("MissionEntry2"));
    }

    [Fact]
    public void G3_MissionFailedShowsTheDeathCameraThenTheFailedMenu()
    {
        Play("Level1");
        PlayerPrefs.SetInt("TotalCash", 100);
        // One of the three enemies is killed, with 100 cash, before the health bar is emptied.
        Game.Do("set GameController.enemyKilled 1", "set HealthBar.Image.fillAmount 0", "wait 0.5");
        // Within 0.5 s the death camera and the spray show, all three guns are hidden and player
        // input is off.
        Assert.True(Active("DeathCamera") && Active("MF_Spray"));
        Assert.False(Active("M24_Gun") || Active("Gun3") || Active("Gun9") || Game.Get<FPSInputController>("Player").enabled);
        // The failed menu appears between 3.6 s and 4.1 s after death, and the player is hidden.
        Game.Do("wait 3.1");
        Assert.False(Active("MissionFailedMenu"));
        Game.Do("wait 0.5");
        Assert.True(Active("MissionFailedMenu") && !Active("Player"));
        // One kill shows as 1/3, with score 50 and coins 30. The 30 coins added to the 100 cash
        // give 130, which is saved 2 s later.
        Assert.Equal(new[] { " 1/3", " 50", " 30", " 130" }, new[] { Text("MF_Kills"), Text("MF_Score"), Text("MF_Coins"), Text("MF_TotalCoins") });
        Game.Do("wait 2");
        Assert.Equal(130, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void G4_PauseStopsTimeWithAHintInThePlayersLanguage()
    {
        Play("Level1");
        // Escape toggles pause. The first press zeroes the time scale, pauses audio and shows a
        // hint from hintsLines, and the second press restores time and audio.
        Game.Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseMenu") && AudioListener.pause);
        Assert.Contains(Text("HintText"), Game.Get<GameController>("GameController").hintsLines);
        Game.Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseMenu") || AudioListener.pause);
        // With the language set to Chinese, opening pause with its button takes the hint from the
        // Chinese list instead.
        PlayerPrefs.SetString("m_Language", "Chinese");
        Game.Do("click Pause");
        Assert.Contains(Text("HintText"), Game.Get<GameController>("GameController").hintsChineseLines);
    }

    [Fact]
    public void G5_HealthKitsFillTheBarAndNoneLeftOpensTheVideoOffer()
    {
        // The low-health sound is switched on by hand so the test can see the kit turn it off.
        Play("Level5", 2);
        Game.Get<AudioSource>("LowHealthSound").enabled = true;
        // The first kit hides the help hand, saves HandHelpDone, and raises the fill from 0.3 to
        // 0.466, a gain of 0.166.
        Game.Do("set HealthBar.Image.fillAmount 0.3", "click HealthKit");
        Assert.True(!Active("HelpHand") && PlayerPrefs.GetString("HandHelpDone") == "Done");
        Assert.Equal(0.466f, Game.Get<Image>("HealthBar").fillAmount, 3);
        Assert.False(Game.Get<AudioSource>("LowHealthSound").enabled);
        // From a fill of 0.9 the same gain is capped at a full bar of 1, and the kit count reaches
        // 0.
        Game.Do("set HealthBar.Image.fillAmount 0.9", "click HealthKit");
        Assert.Equal(1, Game.Get<Image>("HealthBar").fillAmount);
        Assert.Equal("0", Text("HealthKitCount"));
        // With no kits left, the button opens the video offer and stops time. Cancelling closes
        // the offer and restores time.
        Game.Do("click HealthKit");
        Assert.True(Active("VideoOffer"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click CancelVideo");
        Assert.False(Active("VideoOffer"));
        Assert.Equal(1, Time.timeScale);
        // Pausing and resuming the app rereads the kit total from prefs into the counter.
        PlayerPrefs.SetInt("TotalHealthKits", 7);
        Game.Do("app pause", "app resume");
        Assert.Equal("7", Text("HealthKitCount"));
    }

    [Fact]
    public void G6_RestartReplayMenuAndNextLoadTheirScenes()
    {
        Play("Level1");
        // Restart from the pause menu destroys this scene's controller and reloads Level1.
        GameObject first = Host.FindAny("GameController");
        Game.Do("key Escape", "click Restart");
        Assert.False(first);
        Assert.Equal("Level1", Application.loadedLevelName);
        // After a death, Replay reloads Level1 with the failed menu hidden. After a win, Next
        // shows the loading circle and Level2 loads within 1 s, and Menu from the pause screen
        // loads Store.
        Game.Do("wait 0.1", "set HealthBar.Image.fillAmount 0", "wait 4.5", "click Replay");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(Active("MissionFailedMenu"));
        Game.Do("wait 0.1", "destroy Truck", "destroy Jeep", "destroy Guard", "wait 2.5", "click Next");
        Assert.True(Active("LoadingCircle"));
        Game.Do("wait 1");
        Assert.Equal("Level2", Application.loadedLevelName);
        Game.Do("wait 0.1", "key Escape", "click Menu");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void G7_Level9NeedsTheLockBrokenAndShowsThePrisoner()
    {
        Play("Level9");
        // In Level9, a dead prisoner together with all enemies dead shows the lock and prisoner
        // texts but no complete menu.
        Game.Do("set GameController.prisonerDead true", "destroy Truck", "destroy Jeep", "destroy Guard", "wait 2.5");
        Assert.True(Active("BreakLockText") && Active("PrisonerKilledText"));
        Assert.False(Active("MissionCompleteMenu"));
        // Breaking the lock and completing the mission switches to the prisoner camera, hides the
        // gameplay canvas and disables the lock text. The complete menu and level9Clear follow
        // within 2 s.
        Game.Do("set PrisonerAI.lockBroken true", "set GameController.isMissionComplete true", "wait 0.1");
        Assert.True(Active("PrisonerCameraMC") && !Active("GamePlayCanvas"));
        Assert.False(Game.Get<Text>("BreakLockText").enabled);
        Game.Do("wait 2");
        Assert.True(Active("MissionCompleteMenu"));
        Assert.Equal("true", PlayerPrefs.GetString("level9Clear"));
        // Each failure flag picks its own camera on death: a killed prisoner shows the prisoner
        // camera, and the unkilled case shows the helicopter camera. Neither case shows the death
        // camera.
        Play("Level9");
        Game.Do("set GameController.isMissionFailedPrisonerKilled true", "set HealthBar.Image.fillAmount 0", "wait 0.5");
        Assert.True(Active("PrisonerCamera") && !Active("DeathCamera") && !Active("HeliCamera"));
        Play("Level9");
        Game.Do("set GameController.isMissionFailedUnKilled true", "set HealthBar.Image.fillAmount 0", "wait 0.5");
        Assert.True(Active("HeliCamera") && !Active("DeathCamera"));
    }

    [Fact]
    public void G8_TheNextGamePromotionOpensLinksAndCloses()
    {
        Play("Level4");
        // The promotion opens from the pause menu. Its link is logged as an OpenURL call, and the
        // close button hides the image.
        Game.Do("key Escape", "click NextGame");
        Assert.True(Active("NextGameImage"));
        Game.Do("click NextGameLink", "click CloseNextGame");
        Assert.False(Active("NextGameImage"));
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.nextgame", Game.Log.ToString());
    }
}
