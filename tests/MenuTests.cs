/*
 * Exercises the main menu: the first start's loading screen, the sound and music toggles saved to
 * prefs, the settings, info and exit panels, and the buttons that move to other scenes. The
 * loading screen ends between 4.9 s and 5.1 s, so most tests wait 5.1 s before clicking.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void M1_FirstRunSavesDefaultsAndShowsTheLoadingScreenOnce()
    {
        // Game.Start sets firstTimeGameStart, so the loading screen shows. Reloading Menu later in
        // the same run skips it and shows the normal canvas after 0.1 s.
        Game.Start("wait 4.9");
        Assert.False(Active("NormalCanvas"));
        Assert.True(Active("LoadingScreen"));
        // After loading, the prefs dump lists the saved defaults.
        Assert.Contains("SoundOn = True\nTotalCash = 0", Game.Do("wait 0.2", "prefs").Replace("\r", ""));
        Assert.True(Active("NormalCanvas") && Active("BGMusic"));
        Game.Do("load Menu", "wait 0.1");
        Assert.True(Active("NormalCanvas"));
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }

    [Fact]
    public void M2_TogglesAreSavedAndTheClickSoundFollowsSoundOn()
    {
        // The prefs go to a temporary file so that the second run can load them back.
        string prefs = Path.GetTempFileName();
        Game.Start();
        Host.PrefsFile = prefs;
        // Each click toggles its setting. The two click sounds fit the clicks made while sound was
        // on, which are the first and the third.
        Game.Do("wait 5.1", "click SoundOn", "click SoundOff", "click SoundOn", "click MusicOn");
        Assert.Equal(2, Game.Get<AudioSource>("MenuManager").played.Count);
        Assert.False(Active("BGMusic"));
        // The new run reads the saved file: both settings are off, their off buttons show and the
        // music is silent. Turning music back on plays no click sound because sound is still off.
        Game.Start();
        Host.UsePrefsFile(prefs);
        Game.Do("load Menu", "wait 5.1");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(Active("SoundOff") && Active("MusicOff") && !Active("SoundOn") && !Active("BGMusic"));
        Game.Do("click MusicOff");
        Assert.True(Active("BGMusic") && Active("MusicOn"));
        Assert.Empty(Game.Get<AudioSource>("MenuManager").played);
    }

    [Fact]
    public void M3_SettingsOpenAndCloseAndTheStoreButtonClosesThemFirst()
    {
        // While settings are open, Store only closes them. A second Settings click also closes
        // them, and only then does Store load its scene.
        Game.Start("wait 5.1", "click SoundOn", "click Settings");
        foreach (string item in new[] { "Swipe", "MoreApps", "Share", "Info", "RemoveAd", "SoundOff", "MusicOn" }) Assert.True(Active(item));
        Assert.False(Active("SoundOn"));
        Game.Do("click Store");
        Assert.False(Active("Swipe") || Active("SoundOff") || Active("MusicOn"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Game.Do("click Settings", "click Settings", "click Store");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void M4_InfoReturnsByItsBackButtonOrEscape()
    {
        // Info replaces the normal canvas. Both its back button and Escape return to the normal
        // canvas, and Escape does not also open the exit dialogue.
        Game.Start("wait 5.1", "click Settings", "click Info");
        Assert.True(Active("InformationCanvas") && !Active("NormalCanvas"));
        Game.Do("click InfoBack");
        Assert.True(Active("NormalCanvas") && !Active("InformationCanvas"));
        Game.Do("click Info", "key Escape");
        Assert.True(Active("NormalCanvas") && !Active("InformationCanvas") && !Active("ExitDialogue"));
    }

    [Fact]
    public void M5_EscapeOpensTheExitDialogueOnlyAfterLoading()
    {
        // Escape does nothing during the loading screen. Afterwards it opens the exit dialogue and
        // then closes it; No also closes the dialogue, and Yes requests quit.
        Game.Start("wait 1", "key Escape");
        Assert.False(Active("ExitDialogue"));
        Game.Do("wait 5", "key Escape");
        Assert.True(Active("ExitDialogue") && !Active("NormalCanvas"));
        Game.Do("key Escape");
        Assert.True(Active("NormalCanvas") && !Active("ExitDialogue"));
        Game.Do("key Escape", "click No");
        Assert.True(Active("NormalCanvas") && !Active("ExitDialogue"));
        Game.Do("key Escape", "click Yes");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void M6_PlayLoadsMissionSelectionAndMoreAppsOpensTheStorePage()
    {
        // Three of the four clicks play the click sound, and MoreApps opens the developer's store
        // page.
        Game.Start("wait 5.1", "click Settings", "click Share", "click RemoveAd", "click MoreApps");
        Assert.Equal(3, Game.Get<AudioSource>("MenuManager").played.Count);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer", Game.Log.ToString());
        // Play loads mission selection and resets imageCount to 1, whatever its earlier value.
        SelectionLevel.imageCount = 5;
        Game.Do("click Play");
        Assert.Equal("MissionSelection", Application.loadedLevelName);
        Assert.Equal(1, SelectionLevel.imageCount);
    }
}
