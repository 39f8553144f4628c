// The level scenes Level1-Level9: one builder, with what differs by level (Level3's briefing typer, Level6's
// helicopter, Level9's lock, prisoner texts and cameras).
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Every camera built here carries the MainCamera tag, including the death, heli and prisoner
    /// cameras. These extra cameras are kept apart from the player's view by being built inactive
    /// through Off.
    /// </summary>
    static GameObject Camera(string name, GameObject parent = null)
    {
        GameObject go = Go(name, parent, typeof(Camera));
        go.tag = "MainCamera";
        return go;
    }

    // An enemy vehicle patrolling between its points (none: a static enemy).
    static GameObject Enemy(string name, float x, float z, params float[] points)
    {
        // Go resets localPosition to zero, so At must come after it to put the enemy at (x, 0, z).
        // The EnemyRoot tag is the one the HUD pointer is given as EnemyTag further down.
        GameObject go = At(Go(name, null, typeof(NavMeshAgent), typeof(VehiclesAi)), x, 0, z);
        go.tag = "EnemyRoot";
        VehiclesAi ai = go.GetComponent<VehiclesAi>();
        // An enemy made with no points is marked static and gets an empty destination array rather
        // than null.
        ai.isStaticEnemy = points.Length == 0;
        ai.patrolPointLeastDelay = 1;
        ai.patrolPointMostDelay = 3;
        // The points are read as x,z pairs, so the array holds half their count and an odd
        // trailing value is dropped.
        ai.AllDestinations = new Transform[points.Length / 2];
        // For the Truck, the points -10,40,10,45 give TruckPoint1 at (-10, 0, 40) and TruckPoint2
        // at (10, 0, 45). The point objects sit at the scene root, not under the enemy, so they
        // stay put while it moves.
        for (int i = 0; i < ai.AllDestinations.Length; i++)
            ai.AllDestinations[i] = At(Go(name + "Point" + (i + 1), null), points[2 * i], 0, points[2 * i + 1]).transform;
        return go;
    }

    /// <summary>
    /// The part common to every level is built first, for any n from 1 to 9 as Register passes it.
    /// Only n equal to 3, 5, 6 or 9 adds anything more.
    /// </summary>
    static void Level(int n)
    {
        // Each level scene makes its own AdsManager. AdsManager.Awake destroys this copy when one
        // has survived from an earlier scene.
        Go("AdsManager", null, typeof(AdsManager));
        GameController gc = Go("GameController", null, typeof(AudioSource), typeof(GameController)).GetComponent<GameController>();
        gc.buttonClick = Clip("ButtonClick");
        gc.hintsLines = new[] { "Hold your breath before you shoot.", "Use health kits when your armour is low.", "Kill the last enemy to end the mission." };
        gc.hintsChineseLines = new[] { "射击前屏住呼吸。", "护甲低时使用医疗包。", "消灭最后一个敌人以完成任务。" };
        // Prefabs is switched off, so the bullet and the enemy arrow image under it are inactive
        // in the hierarchy and never show in the list command.
        GameObject prefabs = Off(Go("Prefabs", null));
        GameObject bullet = Go("Bullet", prefabs, typeof(hfhhf));

        // The player stands at height 1, the same height as the left, right and center targets set
        // below.
        GameObject player = At(Go("Player", null, typeof(FPSInputController), typeof(movment), typeof(tttt)), 0, 1, 0);
        player.tag = "Player";
        // The view camera is a child of the player, so it follows the player's position.
        GameObject view = Camera("MainCamera", player);
        view.AddComponent<ShakeScreen>().camera = view.GetComponent<Camera>();
        gc.allGuns = new GameObject[10];
        // Index 1 is named M24_Gun and the rest Gun0, Gun2 to Gun9. Only index 1 gets a
        // WeaponLauncher, and tttt.wp points at that launcher.
        for (int i = 0; i < 10; i++) gc.allGuns[i] = Go(i == 1 ? "M24_Gun" : "Gun" + i, player);
        WeaponLauncher launcher = gc.allGuns[1].AddComponent<WeaponLauncher>();
        launcher.Missile = bullet;
        player.GetComponent<tttt>().wp = launcher;
        Go("MuzzleFlash", gc.allGuns[1], typeof(SetActiveFalseTimer)).GetComponent<SetActiveFalseTimer>().timer = 0.1f;
        Go("ScopeOverlay", null, typeof(GUITexture), typeof(guiTextureset)).GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 200);

        // These four sources are made disabled and are not kept in any field, so they can only be
        // reached by name.
        foreach (string sound in new[] { "LowHealthSound", "MissionCongratsLine", "MissionCompleteSound", "PlayerMovementSound" }) Audio(sound, false);
        gc.cinematicSound = Audio("CinematicSound", false);
        gc.BGgamePlayMusic = Audio("BGGamePlayMusic", true);
        // envSoundsGO[0] is the birds source, which Level3's briefing reuses as its background
        // sound.
        gc.envSoundsGO = new[] { Audio("EnvBirds", false), Audio("EnvWind", false) };

        // The truck alone gets the damage, rigidbody, velocity, smoke and tyre components. The
        // jeep and the guard are bare patrol or static enemies.
        GameObject truck = Enemy("Truck", 0, 40, -10, 40, 10, 45);
        truck.AddComponent<DamageManager>();
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<velocityMinimizer>();
        truck.AddComponent<smokeActivator>().DamageSmoke = Off(Go("DamageSmoke", truck));
        Go("Tyre", truck, typeof(TyreRotator));
        Enemy("Jeep", 20, 30, 25, 30, 20, 50);
        // FakeEnemy is tagged EnemyRoot but has no VehiclesAi. The guard's deleteFakeEnemy holds
        // the only reference to it.
        GameObject fake = Go("FakeEnemy", null);
        fake.tag = "EnemyRoot";
        Enemy("Guard", 0, -20).AddComponent<deleteFakeEnemy>().myFake = fake;
        GameObject escaper = At(Go("Escaper", null), 0, 0, 200);
        // The border post at z=150 is handed the escaper object placed at z=200 as its mover.
        At(Go("BorderPost", null, typeof(WithoutFireGameOver)), 0, 0, 150).GetComponent<WithoutFireGameOver>().mover = escaper;
        pointer1 targetPointer = Go("TargetPointer", null, typeof(pointer1)).GetComponent<pointer1>();
        targetPointer.enemyTarget = At(Go("Objective", null), 0, 0, 80).transform;
        targetPointer.targetArrow = Tex("TargetArrow");
        GameObject siren = Audio("Siren", false);
        // The siren clip is given a length of 3 seconds, while Clip's default is 1.
        siren.AddComponent<SirenSound>().siren = Clip("SirenClip", 3);

        // One object is both gc.GamePlayCanvas and the HUD that carries the pointer component.
        GameObject hud = gc.GamePlayCanvas = Go("GamePlayCanvas", null, typeof(RectTransform), typeof(pointer));
        pointer arrows = hud.GetComponent<pointer>();
        // A single image object under the inactive Prefabs serves as both the arrow prefab and the
        // indicator prefab.
        arrows.arrowPrefeb = arrows.indicatorPrefeb = Ui<Image>("EnemyArrow", prefabs);
        arrows.IndicatorTex = Tex("EnemyIndicator");
        arrows.ArrowTex = Tex("EnemyArrowTexture");
        arrows.PlayerTag = "Player";
        arrows.EnemyTag = "EnemyRoot";
        movment mover = player.GetComponent<movment>();
        mover.Ltarget = At(Go("LeftTarget", null), -3, 1, 0);
        mover.Rtarget = At(Go("RightTarget", null), 3, 1, 0);
        mover.Ctarget = At(Go("CenterTarget", null), 0, 1, 0);
        mover.leftTex = Tex("LeftTexture");
        mover.rightTex = Tex("RightTexture");
        mover.mySkin = new GUISkin { name = "SniperSkin" };
        mover.leftArrow = Off(Go("LeftArrow", hud, typeof(Image)));
        mover.RightArrow = Off(Go("RightArrow", hud, typeof(Image)));
        mover.leftGlow = Off(Go("LeftGlow", hud, typeof(Image)));
        mover.RightGlow = Off(Go("RightGlow", hud, typeof(Image)));
        // The enemy counter, bullet counter and health bar are not stored in any field, so they
        // are reachable only by name.
        Ui<Text>("EnemiesCounter", hud);
        Ui<Text>("BulletsCounter", hud);
        Ui<Image>("HealthBar", hud);
        gc.ArmourBarBG = Off(Go("ArmourBarBG", hud, typeof(Image)));
        gc.ArmourBarFG = Off(Go("ArmourBarFG", hud, typeof(Image)));
        Btn("Pause", hud, gc.PauseToggle);
        gc.healthHandlerGO = Go("HealthHandler", hud, typeof(RectTransform));
        gc.healthIncreaserBtn = Btn("HealthKit", gc.healthHandlerGO, gc.IncreaseHealthBtn);
        gc.healthIncreaserBtn.AddComponent<Animator>();
        gc.noOfKits = Go("HealthKitCount", gc.healthHandlerGO, typeof(Text));
        // HelpHand exists only in Level5; in other levels this scene code leaves gc.helpHandGO
        // unassigned.
        if (n == 5) gc.helpHandGO = Go("HelpHand", gc.healthHandlerGO, typeof(Image));
        // The blood effect starts active with a 1.5 second timer.
        Go("OnScreenBloodEffect", hud, typeof(Image), typeof(SetMeFalse)).GetComponent<SetMeFalse>().timer = 1.5f;
        soundpulse wave = Go("RadioWave", hud, typeof(soundpulse)).GetComponent<soundpulse>();
        wave.delay = 0.1f;
        wave.Commands = Audio("Commands", false).GetComponent<AudioSource>();
        Go("WindMeter", hud, typeof(testeeee));
        Go("SignalLine", hud, typeof(test));

        // DialogueCanvas is inactive, so each menu under it stays hidden even after the menu
        // itself is switched on, until the canvas is also activated.
        GameObject dialogue = gc.DialogueCanvas = Off(Go("DialogueCanvas", null, typeof(RectTransform)));
        gc.PauseMenu = Off(Go("PauseMenu", dialogue, typeof(RectTransform)));
        gc.hintText = Ui<Text>("HintText", gc.PauseMenu);
        Btn("Restart", gc.PauseMenu, gc.RestartButton);
        Btn("Menu", gc.PauseMenu, gc.MenuClicked);
        GameObject complete = gc.MissionCompleteMenu = Off(Go("MissionCompleteMenu", dialogue, typeof(RectTransform)));
        gc.MC_enemyKilledText = Go("MC_Kills", complete, typeof(Text));
        gc.MC_scoreText = Go("MC_Score", complete, typeof(Text));
        gc.MC_rewardedCoinsText = Go("MC_Coins", complete, typeof(Text));
        gc.MC_bonusCoinsText = Go("MC_Bonus", complete, typeof(Text));
        gc.MC_totalCoinsText = Go("MC_TotalCoins", complete, typeof(Text));
        Btn("Next", complete, gc.NextMission);
        gc.MC_lightsEffects = Off(Go("MC_Lights", complete));
        Go("ScoreCount", complete, typeof(deleteme));
        GameObject star = Go("ShiningStar", complete, typeof(Animation), typeof(ShiningStarAnimSpeed));
        star.GetComponent<ShiningStarAnimSpeed>().shiningStarAnim = new AnimationClip { name = "ShiningStar" };
        // The same clip object is stored in ShiningStarAnimSpeed and added under the name
        // ShiningStar, so looking up that name on the Animation finds its state.
        star.GetComponent<Animation>().AddClip(star.GetComponent<ShiningStarAnimSpeed>().shiningStarAnim, "ShiningStar");
        GameObject failed = gc.MissionFailedMenu = Off(Go("MissionFailedMenu", dialogue, typeof(RectTransform)));
        gc.Mfailed_enemyKilledText = Go("MF_Kills", failed, typeof(Text));
        gc.Mfailed_scoreText = Go("MF_Score", failed, typeof(Text));
        gc.Mfailed_rewardedCoinsText = Go("MF_Coins", failed, typeof(Text));
        gc.Mfailed_totalCoinsText = Go("MF_TotalCoins", failed, typeof(Text));
        Btn("Replay", failed, gc.ReplayClicked);
        // MF_Spray is placed at the scene root rather than under the failed menu, so it is
        // switched on independently of that menu.
        gc.Mfailed_spray = Off(Go("MF_Spray", null));
        Btn("NextGame", dialogue, gc.nexttogamre);
        gc.imagewofnextgame = Off(Go("NextGameImage", dialogue, typeof(Image)));
        Btn("NextGameLink", gc.imagewofnextgame, gc.linkotnext);
        Btn("CloseNextGame", gc.imagewofnextgame, gc.closebutofnextg);
        gc.LoadingCircle = Off(Go("LoadingCircle", null, typeof(Image)));
        gc.deathCamera = Off(Camera("DeathCamera"));

        UnityRewardeVideoAdGamePlay rewarded = Go("UnityRewarded", null, typeof(UnityRewardeVideoAdGamePlay)).GetComponent<UnityRewardeVideoAdGamePlay>();
        // The rewarded-video object and the GameController hold references to each other:
        // gc.UnityRewardedGO here and GameControllerGO on the next line.
        gc.UnityRewardedGO = rewarded.gameObject;
        rewarded.GameControllerGO = gc.gameObject;
        rewarded.admobRewardedVideoID = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";
        // The daily reward button and WatchBullets use the same show method and differ only in the
        // string passed, Coins or Bullets.
        rewarded.DailyRewardButton = Btn("DailyReward", hud, () => rewarded.ShowUnityAddRewardedVideo("Coins"));
        gc.rewardedVideoDialogue = Off(Go("VideoOffer", null, typeof(RectTransform)));
        Btn("WatchVideoHealth", gc.rewardedVideoDialogue, gc.WatchRewardedVideoForHealthKits);
        Btn("CancelVideo", gc.rewardedVideoDialogue, gc.cancelRewardedVideoDialogue);
        // The rewarded component's ErrorText and gc.oopsAdUnavailableGO are one and the same
        // inactive object.
        rewarded.ErrorText = gc.oopsAdUnavailableGO = Off(Go("Oops", null, typeof(RectTransform)));
        Btn("OopsCancel", gc.oopsAdUnavailableGO, gc.oopssDaialogueCancel);
        rewarded.RewardedBulletDialogueGO = Off(Go("BulletOffer", null, typeof(RectTransform)));
        Btn("WatchBullets", rewarded.RewardedBulletDialogueGO, () => rewarded.ShowUnityAddRewardedVideo("Bullets"));
        Btn("CancelBullets", rewarded.RewardedBulletDialogueGO, rewarded.CancelRewardedVideoBulletsDialogue);

        // Level3's briefing canvas starts active.
        if (n == 3)
        {
            TyperEffectLevel3 typer = Go("Briefing", null, typeof(TyperEffectLevel3)).GetComponent<TyperEffectLevel3>();
            typer.canvas = Go("BriefingCanvas", null, typeof(RectTransform));
            typer.AllText = Ui<Text>("BriefingText", typer.canvas);
            typer.message1 = "The village is ahead.";
            typer.message2 = "Enemy soldiers hold it.";
            typer.message3 = "Clear them all out.";
            // The voice prompts have enabled sources on inactive objects, so switching an object
            // on is all that is needed to use it.
            typer.voicePrompts = new[] { Off(Audio("VoicePrompt1", true)), Off(Audio("VoicePrompt2", true)), Off(Audio("VoicePrompt3", true)) };
            typer.MusicBGBinocularAnim = Off(Audio("BinocularMusic", true));
            typer.TypingSoundGO = Audio("TypingSound", false);
            // This is the birds object shared with gc.envSoundsGO, not a second source.
            typer.BGEnvSoundGO = gc.envSoundsGO[0];
            typer.sound = Clip("Typing");
        }
        if (n == 6)
        {
            // The helicopter starts on the ground at (30, 0, 60). Its first flying point rises
            // straight above it to height 6, and the next two lie further along z at height 5.5.
            level6HelicopterAI heli = At(Go("Helicopter", null, typeof(Animator), typeof(level6HelicopterAI)), 30, 0, 60).GetComponent<level6HelicopterAI>();
            heli.myAnimator = heli.GetComponent<Animator>();
            heli.FlyingPoints = new[] { At(Go("up", null), 30, 6, 60), At(Go("leftforward", null), 26, 5.5f, 100), At(Go("forward", null), 60, 5.5f, 400) };
        }
        if (n == 9)
        {
            // All Level9 texts and cameras start inactive. The lock text sits on the HUD, while
            // the prisoner-killed text sits at the scene root.
            gc.breakLockText = Off(Go("BreakLockText", hud, typeof(Text)));
            gc.breakLockText.GetComponent<Text>().text = "Shoot the lock to free the prisoner!";
            gc.PrisonerKilledText = Off(Go("PrisonerKilledText", null, typeof(Text)));
            gc.PrisonerKilledText.GetComponent<Text>().text = "The prisoner was killed!";
            gc.heliShowingCamera = Off(Camera("HeliCamera"));
            gc.PrisonerShowingCamera = Off(Camera("PrisonerCamera"));
            gc.PrisonerShowingCameraMC = Off(Camera("PrisonerCameraMC"));
        }
    }
}
