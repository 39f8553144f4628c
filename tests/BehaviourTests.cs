/*
 * Drives whole scenes through text commands (load, wait, touch, hold, set, destroy), then reads
 * positions, active flags and component fields to check the in-level behaviour scripts. Each test
 * begins with Game.Start, so objects and static flags from earlier tests are gone. Later commands
 * in the same test act on the scene as it already stands. Waits advance game time, so each
 * expected value depends on the total time waited before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static Game;

public class BehaviourTests
{
    [Fact]
    public void B1_AHeldRightTouchMovesThePlayerUnlessZoomed()
    {
        // A touch at x 1800 counts as a right-side touch. It moves the player to x 1 and shows the
        // right arrow, its glow and the left arrow. The movement sound is on straight after the
        // touch and off 0.5 s later.
        Game.Start("load Level1", "wait 0.1", "touch 1800 500 2");
        Assert.Equal(1, Position("Player").x, 1);
        Assert.True(Active("RightArrow") && Active("RightGlow") && Active("LeftArrow"));
        Assert.True(Game.Get<AudioSource>("PlayerMovementSound").enabled);
        Game.Do("wait 0.5");
        Assert.False(Game.Get<AudioSource>("PlayerMovementSound").enabled);
        // A left-side touch brings the player back to x 0.5. With the gun zoomed, a right touch
        // leaves x where it was.
        Game.Do("touch 200 500 1", "wait 0.1");
        Assert.Equal(0.5f, Position("Player").x, 1);
        Game.Do("set Gun.gunIsZoomed true", "touch 1800 500 1");
        Assert.Equal(0.5f, Position("Player").x, 1);
        // On the editor platform the same move comes from a press near the right edge, and a GUI
        // label ending in " Right" is drawn.
        Game.Start("load Level1", "platform WindowsEditor", "touch 1780 700 0.1");
        Assert.Contains(Host.Drawn, d => d.EndsWith(" Right"));
        Assert.True(Position("Player").x > 0 && Active("LeftArrow"));
    }

    [Fact]
    public void B2_EnemiesOutOfViewGetEdgeArrowsAndThoseInViewAnIndicator()
    {
        Game.Start("load Level1", "wait 0.1");
        // Exactly one edge arrow is expected, so only one enemy is out of view. The arrow is red
        // and parented to the gameplay canvas.
        Image arrow = Host.Objects.Single(o => o.name == "EnemyArrow(Clone)").GetComponent<Image>();
        Assert.Equal(Color.red, arrow.color);
        Assert.Same(Host.FindAny("GamePlayCanvas").transform, arrow.transform.parent);
        Vector3 p = arrow.transform.localPosition;
        // The arrow is clamped to about ±816 by ±459 around the canvas centre, and it lies below
        // that centre.
        Assert.True(System.Math.Abs(p.x) <= 816.01f && System.Math.Abs(p.y) <= 459.01f && p.y < 0);
        // The two enemies in view each get an indicator drawn instead of an arrow.
        Assert.Equal(2, Host.Drawn.Count(d => d.EndsWith("EnemyIndicator")));
        // Destroying the out-of-view Guard removes its arrow within one wait, and a destroyed
        // Unity object tests as false.
        Game.Do("destroy Guard", "wait 0.1");
        Assert.False(arrow);
    }

    [Fact]
    public void B3_TheTargetArrowLiesOnTheLineFromTheCentre()
    {
        // With the objective above the view, the arrow sits at rect y 0. Its x is where the line
        // from (960, 540) through the target's screen point lies 540 pixels above (960, 540).
        Game.Start("load Level1", "set Objective.Transform.position 20,100,80", "wait 0.1");
        Rect rect = Game.Get<pointer1>("TargetPointer").rect;
        Vector3 target = Camera.main.WorldToScreenPoint(new Vector3(20, 100, 80));
        Assert.Equal(0, rect.y);
        Assert.Equal(960 + (target.x - 960) * 540 / (target.y - 540), rect.x, 1);
        // Once the objective is on screen, the arrow's x equals the target's own screen x.
        Game.Do("wait 1.2", "set Objective.Transform.position 2,1,20", "wait 0.1");
        Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(2, 1, 20)).x, Game.Get<pointer1>("TargetPointer").rect.x, 1);
        // For a target left of the view, the expected y is read off the same line, 960 pixels
        // across from (960, 540).
        Game.Do("set Objective.Transform.position -200,10,20", "wait 0.1");
        target = Camera.main.WorldToScreenPoint(new Vector3(-200, 10, 20));
        Assert.Equal(540 + (target.y - 540) * 960 / (target.x - 960), Game.Get<pointer1>("TargetPointer").rect.y, 1);
        Game.Do("set Objective.Transform.position 200,10,20", "wait 0.1");
        target = Camera.main.WorldToScreenPoint(new Vector3(200, 10, 20));
        Assert.Equal(540 - (target.y - 540) * 953 / (target.x - 960), Game.Get<pointer1>("TargetPointer").rect.y, 1);
        // For a target below the view, x is taken where the line lies 540 pixels below, so the
        // sign flips compared with the case above the view.
        Game.Do("set Objective.Transform.position 20,-100,80", "wait 0.1");
        target = Camera.main.WorldToScreenPoint(new Vector3(20, -100, 80));
        Assert.Equal(960 - (target.x - 960) * 540 / (target.y - 540), Game.Get<pointer1>("TargetPointer").rect.x, 1);
    }

    [Fact]
    public void B4_TheCameraShakesForAboutASecondThenReturns()
    {
        // Half a second in, the camera is mid-shake, with a nonzero local z no larger than 0.7. By
        // 1.1 s it is back at its local origin.
        Game.Start("load Level1", "wait 0.5");
        float z = Host.FindAny("MainCamera").transform.localPosition.z;
        Assert.True(z != 0 && System.Math.Abs(z) <= 0.7f);
        Game.Do("wait 0.6");
        Assert.Equal(Vector3.zero, Host.FindAny("MainCamera").transform.localPosition);
    }

    [Fact]
    public void B5_AVehiclePatrolsToADestinationAndWaits()
    {
        Game.Start("load Level1", "wait 1");
        // Polls in 0.1 s steps, for at most 100 steps (10 s of game time), until the truck's agent
        // reports that it has stopped.
        for (int i = 0; i < 100 && !Game.Get<NavMeshAgent>("Truck").isStopped; i++) Game.Do("wait 0.1");
        Vector3 stop = Position("Truck");
        // The truck must stop within 3 units of either patrol point and stay put for the next 0.4
        // s. The guard must remain at (0, 0, -20).
        Assert.True(Vector3.Distance(stop, Position("TruckPoint1")) <= 3 || Vector3.Distance(stop, Position("TruckPoint2")) <= 3);
        Game.Do("wait 0.4");
        Assert.Equal(stop, Position("Truck"));
        Assert.Equal(new Vector3(0, 0, -20), Position("Guard"));
    }

    [Fact]
    public void B6_TheHelicopterClimbsTurnsAndFlies()
    {
        // Three seconds into Level6 the helicopter has climbed to y 4.5 with AnimValue 0. By 6 s
        // AnimValue is 2 and x is below 30, and by 21 s AnimValue is 1.
        Game.Start("load Level6", "wait 3");
        Animator animator = Game.Get<Animator>("Helicopter");
        Assert.Equal(4.5f, Position("Helicopter").y, 1);
        Assert.Equal(0, animator.parameters["AnimValue"]);
        Game.Do("wait 3");
        Assert.Equal(2, animator.parameters["AnimValue"]);
        Assert.True(Position("Helicopter").x < 30);
        Game.Do("wait 15");
        Assert.Equal(1, animator.parameters["AnimValue"]);
    }

    [Fact]
    public void B7_TheBriefingsAreTypedInTurnWithTheirVoicePrompts()
    {
        Game.Start("load Level3", "wait 1");
        TyperEffectLevel3 typer = Game.Get<TyperEffectLevel3>("Briefing");
        // xUnit's StartsWith takes the expected prefix first, so this checks that the text typed
        // so far is a prefix of message1. That holds while typing is still under way.
        Assert.StartsWith(Game.Get<Text>("BriefingText").text, typer.message1);
        Assert.True(Active("VoicePrompt1") && Active("BinocularMusic") && !Active("VoicePrompt2"));
        Game.Do("wait 5");
        Assert.StartsWith(Game.Get<Text>("BriefingText").text, typer.message2);
        Assert.True(Active("VoicePrompt2") && !Active("VoicePrompt3"));
        Game.Do("wait 12");
        // Seventeen seconds after the first check, the third message is fully typed and its voice
        // prompt is active.
        Assert.Equal(typer.message3, Game.Get<Text>("BriefingText").text);
        Assert.True(Active("VoicePrompt3"));
    }

    [Fact]
    public void B8_TheSirenPlaysAfterTheFirstShotAndIsRemoved()
    {
        // The siren stays disabled until the first shot. A 0.1 s Space hold starts it within 1.1
        // s.
        Game.Start("load Level1", "wait 2");
        Assert.False(Game.Get<AudioSource>("Siren").enabled);
        Game.Do("hold Space 0.1", "wait 1.1");
        Assert.True(Game.Get<AudioSource>("Siren").isPlaying);
        // The siren object still exists 5.5 s later and is destroyed within the next 0.5 s.
        Game.Do("wait 5.5");
        Assert.True(Host.FindAny("Siren"));
        Game.Do("wait 0.5");
        Assert.False(Host.FindAny("Siren"));
    }

    [Fact]
    public void B9_DamageSmokeTurnsOnBelowThreeQuartersOfTheStartingHp()
    {
        // DamageManager starts at 100 HP, so three quarters is 75. HP 75 leaves the smoke off, and
        // 74, strictly below that, turns it on.
        Game.Start("load Level1", "wait 0.1", "set Truck.DamageManager.HP 75", "wait 0.1");
        Assert.False(Active("DamageSmoke"));
        Game.Do("set Truck.DamageManager.HP 74", "wait 0.1");
        Assert.True(Active("DamageSmoke"));
    }

    [Fact]
    public void B10_HoldingSpaceFiresTheLauncherEachFrame()
    {
        // Holding Space for 0.5 s yields 30 bullets, one per frame.
        Game.Start("load Level1", "wait 0.1", "hold Space 0.5");
        Assert.Equal(30, Host.Objects.Count(o => o.name == "Bullet(Clone)"));
    }

    [Fact]
    public void B11_TheMoverWithinThreeUnitsEndsTheGame()
    {
        // The positions z 146.9 and z 147.1 sit on either side of the three-unit limit. Only the
        // second ends the game, with the failed menu shown within 4 s.
        Game.Start("load Level1", "set Escaper.Transform.position 0,0,146.9", "wait 0.1");
        Assert.False(GameController.isGameOver);
        Game.Do("set Escaper.Transform.position 0,0,147.1", "wait 4");
        Assert.True(GameController.isGameOver);
        Assert.True(Active("MissionFailedMenu"));
    }
}
