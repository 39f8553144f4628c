/*
 * Checks small per-object scripts in Level1 by stepping time and reading transforms, timers,
 * physics bodies and drawn GUI. Several checks compare exact values, so they depend on the length
 * of each wait.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SmallBehaviourTests
{
    [Fact]
    public void T1_T2_TheTyreTurnsFiftyDegreesAFrameAndTheProjectileFliesForward()
    {
        Game.Start("load Level1", "wait 0.1");
        // Comparing the two rotations through the inverse isolates the change over one 0.0167 s
        // frame, which is expected to be 50 degrees about x.
        Quaternion before = Host.FindAny("Tyre").transform.localRotation;
        Game.Do("wait 0.0167");
        Assert.Equal(50, (Quaternion.Inverse(before) * Host.FindAny("Tyre").transform.localRotation).eulerAngles.x, 2);
        // One frame of Space fires one bullet, and one second later it sits exactly at (0, 1,
        // 61/6).
        Game.Do("hold Space 0.0167", "wait 1");
        Vector3 bullet = Position("Bullet(Clone)");
        Assert.Equal(new Vector3(0, 1, 61 / 6f), bullet);
    }

    [Fact]
    public void T3_TimersHideTheirObjectAfterEachActivation()
    {
        // MuzzleFlash is hidden by 0.15 s. When shown again it is still on 0.05 s later and off by
        // 1.25 s, so its timer restarts with each activation.
        Game.Start("load Level1", "wait 0.15");
        Assert.False(Active("MuzzleFlash"));
        Host.FindAny("MuzzleFlash").SetActive(true);
        Game.Do("wait 0.05");
        Assert.True(Active("MuzzleFlash"));
        Game.Do("wait 1.2");
        Assert.False(Active("MuzzleFlash"));
        // The blood effect follows the same rule. It turns off between 1.4 s and 1.6 s after load,
        // and again between 1.4 s and 1.6 s after being shown again.
        Assert.True(Active("OnScreenBloodEffect"));
        Game.Do("wait 0.2");
        Assert.False(Active("OnScreenBloodEffect"));
        Host.FindAny("OnScreenBloodEffect").SetActive(true);
        Game.Do("wait 1.4");
        Assert.True(Active("OnScreenBloodEffect"));
        Game.Do("wait 0.2");
        Assert.False(Active("OnScreenBloodEffect"));
    }

    [Fact]
    public void T4_ThePlaceholderEnemyIsGoneBeforeAnyStart()
    {
        // FakeEnemy is destroyed on load, before any wait, so the enemy counter shows only the
        // three real enemies.
        Game.Start("load Level1");
        Assert.False(Host.FindAny("FakeEnemy"));
        Game.Do("wait 0.1");
        Assert.Equal("3", Game.Get<Text>("EnemiesCounter").text);
    }

    [Fact]
    public void T5_OffMakesTheBodyKinematicForAShortWhile()
    {
        // The off message makes the truck kinematic, and it turns back between 0.25 s and 0.35 s
        // later.
        Game.Start("load Level1", "wait 0.1", "send Truck off");
        Assert.True(Game.Get<Rigidbody>("Truck").isKinematic);
        Game.Do("wait 0.25");
        Assert.True(Game.Get<Rigidbody>("Truck").isKinematic);
        Game.Do("wait 0.1");
        Assert.False(Game.Get<Rigidbody>("Truck").isKinematic);
        // Back under physics, a velocity set to 5 along x reads as 1 after 0.1 s.
        Game.Do("set Truck.Rigidbody.velocity 5,0,0", "wait 0.1");
        Assert.Equal(new Vector3(1, 0, 0), Game.Get<Rigidbody>("Truck").velocity);
    }

    [Fact]
    public void T6_TheRadioWaveJumpsOnlyWhileCommandsPlay()
    {
        // With the Commands audio off, the wave rests at y 0 and x 2.5. While the audio plays,
        // five samples 0.2 s apart must not all match and must stay within ±3. Turning the audio
        // off returns y to 0.
        Game.Start("load Level1", "wait 0.5");
        Assert.Equal(0, Position("RadioWave").y);
        Assert.Equal(2.5f, Position("RadioWave").x, 1);
        Game.Do("set Commands.AudioSource.enabled true");
        HashSet<float> heights = new HashSet<float>();
        for (int i = 0; i < 5; i++)
        {
            Game.Do("wait 0.2");
            heights.Add(Position("RadioWave").y);
        }
        Assert.True(heights.Count > 1);
        Assert.All(heights, y => Assert.InRange(y, -3, 3));
        Game.Do("set Commands.AudioSource.enabled false", "wait 0.2");
        Assert.Equal(0, Position("RadioWave").y);
    }

    [Fact]
    public void T7_T8_TheLerpAndTheSineLine()
    {
        Game.Start("load Level1", "wait 0.1");
        // At 0.1 s the wind meter has lerped to x 10.833. The signal line has 20 points, the last
        // at x 9.5 and y sin(19 + Time.time), and it uses the additive particle material.
        Assert.Equal(10.833f, Position("WindMeter").x, 3);
        LineRenderer line = Game.Get<LineRenderer>("SignalLine");
        Assert.Equal(20, line.positions.Length);
        Assert.Equal(new Vector3(9.5f, Mathf.Sin(19 + Time.time), 0), line.positions[19]);
        Assert.Equal("Particles/Additive", line.material.name);
    }

    [Fact]
    public void T9_T11_TheCompleteMenuCountsTheScoreAndSpeedsTheStar()
    {
        // Clearing Level1 draws a score label ending in 10 and sets the counter's score to 10.
        Game.Start("load Level1", "wait 0.1", "destroy Truck", "destroy Jeep", "destroy Guard", "wait 2.5");
        Assert.Contains(Host.Drawn, d => d.StartsWith("Label") && d.EndsWith(" 10"));
        Assert.Equal(10, Game.Get<deleteme>("ScoreCount").score);
        HashSet<float> speeds = new HashSet<float>();
        // Over twelve reloads, each ending with AllEnemiesDead, the star must get more than one
        // speed, and every speed must be from 1 to 4.
        for (int i = 0; i < 12; i++)
        {
            Game.Do("load Level1", "wait 0.1", "send GameController AllEnemiesDead", "wait 0.1");
            speeds.Add(Game.Get<Animation>("ShiningStar")["ShiningStar"].speed);
        }
        Assert.True(speeds.Count > 1);
        Assert.All(speeds, s => Assert.Contains(s, new float[] { 1, 2, 3, 4 }));
    }

    [Fact]
    public void T10_TheScopeInsetIsScaledForTheScreenAndCentred()
    {
        // Right after load, the scope inset's width is 200 scaled by 1080 over 470. Offsets of
        // minus half the width and height centre it.
        Game.Start("load Level1");
        Rect inset = Game.Get<GUITexture>("ScopeOverlay").pixelInset;
        Assert.Equal(200 * 1080 / 470f, inset.width, 3);
        Assert.Equal(-inset.height / 2, inset.y);
        Assert.Equal(-inset.width / 2, inset.x);
    }
}
