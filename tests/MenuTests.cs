using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void M1_FirstRunSavesDefaultsAndShowsTheLoadingScreenOnce()
    {
        menu.firstTimeGameStart = true;
        Game.Start("wait 4.9");
        Assert.False(Host.FindAny("NormalCanvas").activeSelf);
        Assert.True(Host.FindAny("LoadingScreen").activeSelf);
        Assert.Contains("SoundOn = True\nTotalCash = 0", Game.Do("wait 0.2", "prefs").Replace("\r", ""));
        Assert.True(Host.FindAny("NormalCanvas").activeSelf);
        Assert.True(Host.FindAny("BGMusic").activeSelf);
        Game.Do("load Menu", "wait 0.1");
        Assert.True(Host.FindAny("NormalCanvas").activeSelf);
        Assert.DoesNotContain("Exception", Game.Log.ToString());
    }
}
