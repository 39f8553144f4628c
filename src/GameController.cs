/*
 * Runs one mission scene. Each frame, Update reads the player's health from the health bar fill
 * and counts objects tagged "EnemyRoot". From these it sets public static flags that other scripts
 * read: game over, mission complete, pause and action-camera firing. When no enemies remain,
 * AllEnemiesDead is invoked after a delay and sets isMissionComplete, so Update calls
 * MissionComplete to show the results, pay coins once and move saved level progress forward in
 * PlayerPrefs. When health reaches zero, MissionFailed schedules HideGun and then missionFailedGUI
 * on timers, which pick a failure camera and show the failed menu. Static fields keep their values
 * across scene loads, so Start resets them each time a scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    //variables
    //declare bool types 
    public static bool isGameOver;
    /// <summary>
    /// Set by AllEnemiesDead. While it stays true, Update calls MissionComplete on every frame, so
    /// each step in there that must happen only once has its own guard flag.
    /// </summary>
    public static bool isMissionComplete;
    /// <summary>
    /// On game over, Update disables indexes 3, 4, 7, 8 and 9, so this array needs at least ten
    /// entries.
    /// </summary>
    public GameObject[] allGuns;
    //gun indexector for actionCamera animation
    public static int actionCameraAnimation = 3;
    /// <summary>
    /// Health as a whole-number percentage taken from the health bar, recomputed in Update. For
    /// example, a fill of 0.42 becomes 42.
    /// </summary>
    public static int PlayerHealth;
    GameObject healthBar;
    
    public GameObject DialogueCanvas;
    public GameObject GamePlayCanvas; 
    
    
    public static bool isPause;
    //pause btns
    public GameObject PauseMenu;
    public GameObject MissionCompleteMenu;
    public GameObject MissionFailedMenu;
    
    //Controls 
    GameObject Sniper;
    FPSInputController controlsScript;
    
    
    //Action Camera      
    GameObject ActionCameraGO;
    
    
    //ENV Sounds
    public GameObject[] envSoundsGO;
    
    
    //extra gameobject that can be used to count number of enemies in a mission
    GameObject enemyCounterGO;
    GameObject bulletsCounterGO;
    
    public GameObject PrisonerShowingCameraMC;
    
 
    public AudioClip buttonClick;
    
    
    
    public GameObject deathCamera;
    public static bool isMissionFailedUnKilled;
    public static bool isMissionFailedPrisonerKilled;


    public GameObject healthDecreaserGO;
      
    public GameObject heliShowingCamera;
    public GameObject PrisonerShowingCamera;
    
    
    //gameplay GUI health kit vars
    public GameObject ArmourBarBG;
    
    public GameObject ArmourBarFG;

    public GameObject noOfKits;

    public GameObject healthIncreaserBtn;
    
    GameObject lowHealthGO;

    public int indexOfCurrentGun = 1;
    //Mission Complete And Failed Vars
    //enemy killed var 
    public static int enemyKilled;
    //level score
    public static int levelScore;
    //awarded coins variable
    public static int awardedCoins;
    //Enemy killed text for MC
    public GameObject MC_enemyKilledText;
    public GameObject MC_scoreText;
    public GameObject MC_rewardedCoinsText;
    public GameObject MC_totalCoinsText;
    public GameObject MC_bonusCoinsText;
    
    
    /// <summary>
    /// Lets MC_Calculations add the completion payout to TotalCash only once, although
    /// MissionComplete runs every frame.
    /// </summary>
    bool MC_calculationsCalled;
    /// <summary>
    /// Lets missionFailedGUI request the game-over ad only on its first call in this scene.
    /// </summary>
    private bool isDeathAds = true;
    /// <summary>
    /// Guards the ad request and the level-progress update in MissionComplete so they run only on
    /// the first call in this scene.
    /// </summary>
    private bool isMissionClearAds = true;
    
    public GameObject Mfailed_enemyKilledText;
    public GameObject Mfailed_scoreText;
    public GameObject Mfailed_rewardedCoinsText;
    public GameObject Mfailed_totalCoinsText;
    
    /// <summary>
    /// Lets Mfailed_Calculations add the failure payout to TotalCash only once.
    /// </summary>
    bool Mfailed_calculationsCalled;
    
    /// <summary>
    /// Enemy count captured in Start and used as the total in the failed menu's "killed/total"
    /// text.
    /// </summary>
    int enemyTotalInThisMission;

    public GameObject MC_lightsEffects;

    public GameObject cinematicSound;
    
    public GameObject Mfailed_spray;
    
    public GameObject PrisonerKilledText;
    
    public static bool prisonerDead;

    public GameObject breakLockText;

    /// <summary>
    /// Set by LoadALevel. While it is non-null, ReplayClicked, MenuClicked and NextMission start no
    /// further load.
    /// </summary>
    private AsyncOperation asyncvar;

    public GameObject LoadingCircle;

    /// <summary>
    /// Recomputed every frame in Update: true when fewer than two enemies remain or while
    /// firstLevelActionCameraFirstEnemy is set.
    /// </summary>
    public static bool FireActionCameraBullet;

    public GameObject healthHandlerGO;

    int totalEnemiesInLevel;

    /// <summary>
    /// Set in Start only for MiddleEastScene when LevelLoadNow is 1. This class never sets it back
    /// to false.
    /// </summary>
    public static bool firstLevelActionCameraFirstEnemy;

    public GameObject CanvasFailedReason;

    /// <summary>
    /// PauseToggle picks one line from here at random when pausing in English. If the array is
    /// empty, Random.Range(0, 0) returns 0 and indexing it throws.
    /// </summary>
    public string[] hintsLines;
    public Text hintText;

    public GameObject BGgamePlayMusic;

    public string[] hintsChineseLines;

    //First Time Show Hands
    public GameObject helpHandGO;

    //Rewarded Videos
    public GameObject rewardedVideoDialogue;
    public GameObject UnityRewardedGO;
    public GameObject oopsAdUnavailableGO;
    
    //For Promotion of our other game
    public GameObject imagewofnextgame;

    void Awake()
    {
        totalEnemiesInLevel = GameObject.FindGameObjectsWithTag("EnemyRoot").Length;

        healthBar = GameObject.Find("HealthBar");
       	// The scene needs an object named Player with an FPSInputController. If it is missing,
       	// Find returns null and the GetComponent call on the next line throws.
       	Sniper = GameObject.Find("Player");
        controlsScript = Sniper.GetComponent<FPSInputController>();
      	//for env sounds
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            // Environment audio sources stay disabled unless the saved SoundOn string is exactly
            // "True".
            for (int i = 0; i < envSoundsGO.Length; i++)
            {
                envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
            }
        }
        // AudioListener.pause is global, so a pause set by PauseToggle in an earlier scene is
        // cleared here.
        AudioListener.pause = false;
        enemyCounterGO = GameObject.Find("EnemiesCounter");
        bulletsCounterGO = GameObject.Find("BulletsCounter");

        // Any ArmourEquipped value from 0 to 4 shows the armour bar. GetInt returns 0 for a
        // missing key, so the bar also shows when nothing was ever saved.
        if(PlayerPrefs.GetInt("ArmourEquipped") == 0 ||PlayerPrefs.GetInt("ArmourEquipped") == 1 || PlayerPrefs.GetInt("ArmourEquipped") == 2 || PlayerPrefs.GetInt("ArmourEquipped") == 3 || PlayerPrefs.GetInt("ArmourEquipped") == 4)
        {
         ArmourBarBG.SetActive(true);
         ArmourBarFG.SetActive(true);
        }


        lowHealthGO = GameObject.Find("LowHealthSound");

    }

    // Use this for initialization
    void Start()
    {
        // These statics outlive the previous scene, so without this reset a restart would begin
        // already paused, completed or failed.
        isGameOver = false;
        isMissionComplete = false;
        isPause = false;
        isMissionFailedUnKilled = false;
        isMissionFailedPrisonerKilled = false;
        prisonerDead = false;
        // Counted once at start, before any enemy is removed, so it keeps the mission's full enemy
        // count.
        enemyTotalInThisMission = GameObject.FindGameObjectsWithTag("EnemyRoot").Length;


        enemyKilled = 0;
        levelScore = 0;
        awardedCoins = 0;

        MC_calculationsCalled = false;
        Mfailed_calculationsCalled =  false;

        healthBar = GameObject.Find("HealthBar");
       	Sniper = GameObject.Find("Player");
        controlsScript = Sniper.GetComponent<FPSInputController>();

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            for (int i = 0; i < envSoundsGO.Length; i++)
            {
                envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
            }
        }
        AudioListener.pause = false;

        enemyCounterGO = GameObject.Find("EnemiesCounter");
        bulletsCounterGO = GameObject.Find("BulletsCounter");

        // Only the first-level load of MiddleEastScene turns on the first-enemy action-camera
        // override.
        if(Application.loadedLevelName == "MiddleEastScene" &&  PlayerPrefs.GetInt("LevelLoadNow") == 1)
        {
            print("firstLevelActionCameraFirstEnemy");
            firstLevelActionCameraFirstEnemy = true;
        }
       
        // The kit count is shown from PlayerPrefs, and the heal button is shown only when at least
        // one kit is saved.
        noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
        if (PlayerPrefs.GetInt("TotalHealthKits") > 0)
        {
            healthIncreaserBtn.SetActive(true);
        }


        // Initial health comes from the bar's x scale, so a scale of 1 gives 100. From then on,
        // Update reads the Image fill instead.
        PlayerHealth = (int)((healthBar.GetComponent<RectTransform>().localScale.x) * 100);



        // Restores normal time in case the scene was loaded while paused or while the
        // rewarded-video dialogue had time stopped.
        Time.timeScale = 1;
    }



    // Update is called once per frame
    void Update()
    {
        // Whatever lowers the bar's fill is what damages the player. A fill of 0.004 truncates to
        // 0 and sets game over.
        PlayerHealth = (int)((healthBar.GetComponent<Image>().fillAmount) * 100);

        if (PlayerHealth <= 0)
        {
            isGameOver = true;
        }

        // This check repeats every frame until AllEnemiesDead runs, so several delayed calls can
        // queue. Each of them sets the same flag and enables the same lights.
        if (GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0)
        {
            if(GameObject.Find("OnScreenBloodEffect"))
            {
                 GameObject.Find("OnScreenBloodEffect").SetActive(false);
            }
            // Level9 is completed through the prisoner's lock instead, which is handled further
            // down in Update.
            if(Application.loadedLevelName != "Level9")
            {
                Invoke("AllEnemiesDead", 2f);
            }
            
            healthHandlerGO.SetActive(false);
        }

        // While these conditions hold, MissionComplete runs every frame. Player input stays off so
        // the results screen cannot be played through.
        if (isMissionComplete && !isPause && !isGameOver && Application.loadedLevelName != "Level9")
        {
            controlsScript.enabled = false;
            MissionComplete();
        }

        // Hides the guns, disables input and runs MissionFailed. This repeats each frame while the
        // game is over, and each run schedules HideGun again.
        if (isGameOver && !isPause && !isMissionComplete)
        {
            allGuns[7].SetActive(false);
            allGuns[4].SetActive(false);
            allGuns[9].SetActive(false);
            allGuns[3].SetActive(false);
            allGuns[8].SetActive(false);
            controlsScript.enabled = false;
            MissionFailed();
            Destroy(GameObject.Find("LowHealthSound"));
        }

        // In Level9, after every enemy is gone, a prompt asks the player to break the lock until
        // PrisonerAI.lockBroken becomes true.
        if(Application.loadedLevelName == "Level9" && GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0 && !PrisonerAI.lockBroken)
        {
            breakLockText.SetActive(true);
        }

        // Once the lock is broken and no enemies are left, the blood overlay and prompt are
        // hidden. If isMissionComplete is also set, HUD and input are turned off, the prisoner
        // camera is shown, and MissionComplete runs two seconds later.
        if(PrisonerAI.lockBroken && GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0)
        {
            if(GameObject.Find("OnScreenBloodEffect"))
            {
                GameObject.Find("OnScreenBloodEffect").SetActive(false);
            }
            
            if (isMissionComplete && !isPause && !isGameOver)
            {
                //prisonerShowingcamera
                controlsScript.enabled = false;
                GamePlayCanvas.SetActive(false);
                Invoke("MissionComplete", 2f);
                PrisonerShowingCameraMC.SetActive(true);
                
            }
            breakLockText.GetComponent<Text>().enabled  = false;
        }

        // A dead prisoner shows its message only in Level9.
        if(prisonerDead && Application.loadedLevelName == "Level9")
        {
            PrisonerKilledText.SetActive(true);
        }

        //Action camera
        if (ActionCameraGO)
        {
            if (ActionCameraGO.GetComponent<Camera>().enabled)
            {
                GamePlayCanvas.SetActive(false);
            }
            else if (!(ActionCameraGO.GetComponent<Camera>().enabled) && !isPause && !isMissionComplete && !isGameOver)
            {
                GamePlayCanvas.SetActive(true);
            }
        }
        //pause menu input


        //backbutton on android
        if (Input.GetKeyUp(KeyCode.Escape) && !isMissionComplete && !isGameOver)
        {
            // Escape, which is the Android back button, toggles pause only while neither
            // completion nor game over is active.
            if (ActionCameraGO)
            {
                if (!ActionCameraGO.GetComponent<Camera>().enabled)
                {
                    PauseToggle();
                }
            }
            else
            {
                PauseToggle();
            }
        }


        if(!isGameOver && !isMissionComplete && !isPause)
        {
            
        // Counters update only during live play, so the shown values freeze at pause, completion
        // or game over.
        enemyCounterGO.GetComponent<Text>().text = "" + GameObject.FindGameObjectsWithTag("EnemyRoot").Length;
        bulletsCounterGO.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalBullets");

        }

        // For example, two enemies left gives false and one gives true.
        if(GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 2  || firstLevelActionCameraFirstEnemy)
        {
            FireActionCameraBullet = true;
        }else
        {
            FireActionCameraBullet=false;
        }
    }

    public void RestartButton()
    {
        //for restart all game should be playing again like timeScale = 1;
        Time.timeScale = 1;
        clickSound();
        
        // Reloads the scene by build index, and Start then resets all static state.
        Application.LoadLevel(Application.loadedLevel);
    }


    /// <summary>
    /// Loads the next scene in build order at once, with no loading circle and no check for a load
    /// already under way, unlike NextMission.
    /// </summary>
    public void NextButton()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }



    void OnGUI()
    {
    }

    /// <summary>
    /// Called through Invoke two seconds after the last enemy is gone, except in Level9.
    /// </summary>
    void AllEnemiesDead()
    {
        //this boolean will invisible of the gui menu allEnemies dead
        isMissionComplete = true;

        if (MC_lightsEffects)
        {
            MC_lightsEffects.SetActive(true);
        }
       
    }



    /// <summary>
    /// Flips isPause, and everything else follows from it: HUD and menus, player input, timeScale,
    /// the global audio pause, and on pausing a random hint and an ad request. Calling it twice
    /// returns input, time and audio to the running state.
    /// </summary>
    public void PauseToggle()
    {
        isPause = !isPause;

        GamePlayCanvas.SetActive(!isPause);
        DialogueCanvas.SetActive(isPause);
        PauseMenu.SetActive(isPause);
        MissionFailedMenu.SetActive(!isPause);
        MissionCompleteMenu.SetActive(!isPause);

        controlsScript.enabled = !isPause;


        if (isPause)
        {
            // Invoke delays use scaled time, so calls scheduled with a delay do not fire while
            // paused.
            Time.timeScale = 0.0f;
        }
        else if (!isPause)
        {
            Time.timeScale = 1.0f;
        }


        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isPause);
        }


         if (isPause)
        {
          // The language defaults to English when unset. Any language other than English or
          // Chinese leaves the hint text as it was.
          if(PlayerPrefs.GetString("m_Language", "English") == "English")
          {
                 if(hintText)
            {
                hintText.text = hintsLines[UnityEngine.Random.Range(0, hintsLines.Length)];
            }
                
          } else if(PlayerPrefs.GetString("m_Language", "English") == "Chinese")
          {
           if(hintText)
            {
            hintText.text = hintsChineseLines[UnityEngine.Random.Range( 0, hintsChineseLines.Length)];
            }

          }
        }

        if (isPause)
        {
        

            clickSound();

            if (ActionCameraGO)
            {
                ActionCameraGO.GetComponent<AudioListener>().enabled = false;
            }
            // Silences all scene audio. Awake, Start, this method on unpause and MenuClicked clear
            // the pause again.
            AudioListener.pause = true;

            Invoke("CallPauseAds", 0);

        }
        else 
        {
            if (ActionCameraGO)
            {
                ActionCameraGO.GetComponent<AudioListener>().enabled = true;
            }
            AudioListener.pause = false;

            clickSound();
            if(Application.platform == RuntimePlatform.WP8Player)
            {
            AdsManager.Instance.hideBanner();
            }
        }



    }



   

    /// <summary>
    /// Chooses panels from isMissionComplete, so it shows the completion menu only after that flag
    /// is set.
    /// </summary>
    public void MissionComplete()
    {

       
       GamePlayCanvas.SetActive(!isMissionComplete);
       DialogueCanvas.SetActive(isMissionComplete);
       
       MissionCompleteMenu.SetActive(isMissionComplete);
        MissionFailedMenu.SetActive(!isMissionComplete);
        PauseMenu.SetActive(!isMissionComplete);
      if (PlayerPrefs.GetString("MusicOn") == "True")
      {
         cinematicSound.GetComponent<AudioSource>().enabled = true;
      }

        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isMissionComplete);
        }

       
      if (PlayerPrefs.GetString("MusicOn") == "True")
      {
          // With music on, the scene needs an object named MissionCongratsLine. Otherwise Find
          // returns null and this line throws.
          GameObject.Find("MissionCongratsLine").GetComponent<AudioSource>().enabled = true;       
          Invoke("CompleteMusic", 0);

      }


      for (int i = 0; i < envSoundsGO.Length; i++)
      {
          envSoundsGO[i].GetComponent<AudioSource>().enabled = false;
      }

      MC_Calculations();

      MC_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled;
      // Worked example: 4 kills show a score of 200 and 120 reward coins, plus the fixed 500
      // bonus.
      MC_scoreText.GetComponent<Text>().text = " " + (enemyKilled * 50);
      MC_rewardedCoinsText.GetComponent<Text>().text = " " + (enemyKilled * 30);
      MC_bonusCoinsText.GetComponent<Text>().text = " " + 500;

      // Needs a LowHealthSound object to still exist, or this line throws.
      GameObject.Find("LowHealthSound").GetComponent<AudioSource>().enabled = false;

      
        //Frequency of showing adds on mission complete and also store highest level complete
        if (isMissionClearAds)
        {
            CallCompleteAds();

            //for setting next level on replay
                 if(PlayerPrefs.GetInt("AllLevelsClear") == 0)
            {
            // Values 0, 1 and 2 all advance LevelLoadNow by one. Any other value picks a random
            // level from 1 to 10, because the integer Random.Range excludes its upper bound.
            PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow")+1);
            } else if(PlayerPrefs.GetInt("AllLevelsClear") == 1)
            {
            PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow")+1);
            } else if(PlayerPrefs.GetInt("AllLevelsClear") == 2)
            {
            PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow")+1);
            } else
            {
            PlayerPrefs.SetInt("LevelLoadNow", UnityEngine.Random.Range(1, 11));
            }
     

            PlayerPrefs.Save();

            isMissionClearAds = false;

            //Sets Level Based on what you have cleared till now
            
            if(PlayerPrefs.GetInt("LevelLoadNow") + 1== 6)
            {
                // Tiers come from the advanced value. For example, LevelLoadNow 4 becomes 5, and 5
                // + 1 == 6 sets tier 1. Likewise, a value of 7 sets tier 2.
                PlayerPrefs.SetInt("AllLevelsClear", 1);
                PlayerPrefs.Save();
            } else if(PlayerPrefs.GetInt("LevelLoadNow") +1== 8)
            {
                PlayerPrefs.SetInt("AllLevelsClear", 2);
                PlayerPrefs.Save();
            } else if(PlayerPrefs.GetInt("LevelLoadNow") +1> 11)
            {
                // Once the advanced value passes 10, the tier becomes 3 and LevelLoadNow is
                // rerolled to a random level from 1 to 10.
                PlayerPrefs.SetInt("AllLevelsClear", 3);
                PlayerPrefs.Save();
                
                PlayerPrefs.SetInt("LevelLoadNow", UnityEngine.Random.Range(1, 11));
            }


        }
      
        if (MC_lightsEffects)
        {
              MC_lightsEffects.SetActive(true);
        }

      // Records the cleared level by scene name. Scene names other than Level1 to Level9 set no
      // flag.
      if(Application.loadedLevelName == "Level1")
        {
            PlayerPrefs.SetString("level1Clear", "true");

            print("dhgdfahdahdafgdafgafgdfgdgdfgdfgdfgdgdfgdfgdgdfgdfgfgdfg");
        }
        if(Application.loadedLevelName == "Level2")
        {
            PlayerPrefs.SetString("level2Clear", "true");
        }
        if(Application.loadedLevelName == "Level3")
        {
            PlayerPrefs.SetString("level3Clear", "true");
        }
        if(Application.loadedLevelName == "Level4")
        {
            PlayerPrefs.SetString("level4Clear", "true");
        }
        if(Application.loadedLevelName == "Level5")
        {
            PlayerPrefs.SetString("level5Clear", "true");
        }
        if(Application.loadedLevelName == "Level6")
        {
            PlayerPrefs.SetString("level6Clear", "true");
        }
        if(Application.loadedLevelName == "Level7")
        {
            PlayerPrefs.SetString("level7Clear", "true");
        }
        if(Application.loadedLevelName == "Level8")
        {
            PlayerPrefs.SetString("level8Clear", "true");
        }
        if(Application.loadedLevelName == "Level9")
        {
            PlayerPrefs.SetString("level9Clear", "true");
        }

    }


    /// <summary>
    /// Enables MissionCompleteSound now and again five seconds later, then stops the background
    /// music if that object is assigned.
    /// </summary>
    void CompleteMusic()
    {

        GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
        Invoke("MissionCompleteSound", 5);

        if(BGgamePlayMusic)
        {
            BGgamePlayMusic.SetActive(false);
        }
    }

    void MissionCompleteSound()
    {
        GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
    }









    /// <summary>
    /// Hides the HUD and the completion menu and clears FPSInputController.firstFire. After 0.35
    /// seconds, HideGun picks the failure camera.
    /// </summary>
    public void MissionFailed()
    {

        MissionCompleteMenu.SetActive(!isGameOver);
        GamePlayCanvas.SetActive(!isGameOver);

        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isGameOver);
        }


        FPSInputController.firstFire = false;

        // The short delay lets the current frame finish before the gun and player view change.
        Invoke("HideGun", 0.35f);
    }

    /// <summary>
    /// Reloads the current scene unless an async load from NextMission is already running.
    /// </summary>
    public void ReplayClicked()
    {
        clickSound();
    
     if(asyncvar == null)
     {
          Application.LoadLevel(Application.loadedLevel);
     }

     if(Application.platform == RuntimePlatform.WP8Player)
    {
      AdsManager.Instance.hideBanner();
    }
       
    }

    /// <summary>
    /// Clears the global audio pause first, because PauseToggle may have set it and it would carry
    /// into the Store scene.
    /// </summary>
    public void MenuClicked()
    {

        AudioListener.pause = false;
        clickSound();

         if(asyncvar == null)
     {
        Application.LoadLevel("Store");
     }

       if(Application.platform == RuntimePlatform.WP8Player)
    {
      AdsManager.Instance.hideBanner();
    }


    }

    /// <summary>
    /// Maps Level1 to Level8 to the next named scene through LoadALevel, which sets asyncvar so
    /// another tap starts no second load. Any other scene loads the next build index at once.
    /// </summary>
    public void NextMission()
    {
        clickSound();

           //Start Loading
     if(asyncvar == null)
     {
         // The loading circle is shown before the load begins and stays up until the scene
         // changes.
         LoadingCircle.SetActive(true);

         if(Application.loadedLevelName == "Level1")
        {
        LoadALevel("Level2");
        } else if(Application.loadedLevelName == "Level2")
        {
            LoadALevel("Level3");
        } else if(Application.loadedLevelName == "Level3")
        {
           
            LoadALevel("Level4");
        } else if(Application.loadedLevelName == "Level4")
        {
           
            LoadALevel("Level5");
        } else if(Application.loadedLevelName == "Level5")
        {
           
            LoadALevel("Level6");
        } else if(Application.loadedLevelName =="Level6")
        {
           
            LoadALevel("Level7");
        } else if(Application.loadedLevelName =="Level7")
        {
           
            LoadALevel("Level8");
        } else if(Application.loadedLevelName == "Level8")
        {
            LoadALevel("Level9");
        } else
        {
            // A level with no named next mission loads the next scene in the build order.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
     }

       if(Application.platform == RuntimePlatform.WP8Player)
    {
      AdsManager.Instance.hideBanner();
    }
    }


  /// <summary>
  /// Picks the failure view from the cause flags: neither flag shows the death camera, unkilled
  /// enemies show the heli camera, and a killed prisoner shows the prisoner camera. If both flags
  /// are set, the unkilled case wins.
  /// </summary>
  public void HideGun()
  {

    if(Mfailed_spray)
    {
        Mfailed_spray.SetActive(true);
    }
   

    if(GameObject.Find("M24_Gun"))
    {
      GameObject.Find("M24_Gun").SetActive(false);
    }
  

    if(!isMissionFailedUnKilled  && !isMissionFailedPrisonerKilled)
    {
      deathCamera.SetActive(true);
      
    } else if(isMissionFailedUnKilled)
    {
        print("Show heli camera");
       if(heliShowingCamera)
       {
        heliShowingCamera.SetActive(true);
       }
       

    } else if (isMissionFailedPrisonerKilled)
    {
        if(PrisonerShowingCamera)
        {
        PrisonerShowingCamera.SetActive(true);
        }
    }

    // The failed menu appears 3.5 seconds later so the chosen camera plays first. This needs a
    // non-zero timeScale to fire.
    Invoke("missionFailedGUI", 3.5f);

    if (lowHealthGO)
            {
                lowHealthGO.GetComponent<AudioSource>().enabled = false;
            }
  }


    /// <summary>
    /// Needs an AudioSource on this object. It plays at volume scale 2, and only when SoundOn is
    /// "True".
    /// </summary>
    public void clickSound()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
        }
    }

    public void CallPauseAds()
    {
         if(Application.platform == RuntimePlatform.WP8Player)
        {
        AdsManager.Instance.ShowUnityAdd();
        }
    }

    public void CallOverAds()
    {
         if(Application.platform == RuntimePlatform.WP8Player)
        {
        AdsManager.Instance.ShowInterstitail();    
        }
    }

     public void CallCompleteAds()
    {      
          if(Application.platform == RuntimePlatform.WP8Player)
         {
         AdsManager.Instance.ShowInterstitail(); 
         }         
    }




    //showing failed menu after some time 

      public void missionFailedGUI()
      {
        if (isDeathAds)
        {
        isDeathAds = false;
            CallOverAds();
              }

        // Shown only when isGameOver is false, so it stays hidden on the usual failure path.
        if(CanvasFailedReason)
        {
             CanvasFailedReason.SetActive(!isGameOver);
        }
       
        DialogueCanvas.SetActive(isGameOver);
        MissionCompleteMenu.SetActive(!isGameOver);
        MissionFailedMenu.SetActive(isGameOver);
        PauseMenu.SetActive(!isGameOver);

        

       Mfailed_Calculations();

         // Worked example: 3 of 8 enemies shows " 3/8", a score of 150 and 90 coins.
         Mfailed_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled + "/" + enemyTotalInThisMission;
         Mfailed_scoreText.GetComponent<Text>().text = " " + (enemyKilled*50);
        Mfailed_rewardedCoinsText.GetComponent<Text>().text = " " +  (enemyKilled *30);


          // Turning off the Player object ends its input and visuals for this scene. A replay
          // reloads the whole scene.
          Sniper.SetActive(false);
       
      }


      private void MC_Calculations()
      {
        if(!MC_calculationsCalled)
        {
             //Calculations which will left when we press next button on MissionCompleteMenu

        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ((enemyKilled * 30)+500));
        // The completion payout is 30 coins per kill plus a 500 bonus, so 4 kills add 620 to
        // TotalCash.
        MC_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");

            MC_calculationsCalled = true;
        }
       
      }

      private void Mfailed_Calculations()
      {
          if(!Mfailed_calculationsCalled)
        { 
            //Calculations which will left when we press next button onMissionFailedMenu

           PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ((enemyKilled * 30)));
        // Failure pays 30 coins per kill with no bonus.
        Mfailed_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");

        Mfailed_calculationsCalled = true;
        }
        
      }

   
      /// <summary>
      /// At or below 0.85 fill, a kit adds 0.166 (about 17 health), so 0.40 becomes 0.566. Above
      /// 0.85, a kit sets the fill to exactly 1, since 0.85 + 0.166 would pass full. With no kits
      /// left, the button opens the rewarded-video dialogue.
      /// </summary>
      public void IncreaseHealthBtn()
      {
       if(healthBar.GetComponent<Image>().fillAmount <= 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
       {
       healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount + 0.166f;
       //Decrease on kit 
      PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") - 1);

       noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");

       // Above 0.38 fill, the low-health sound is turned off.
       if(healthBar.GetComponent<Image>().fillAmount > 0.38f)
       {
        lowHealthGO.GetComponent<AudioSource>().enabled = false;
       }
       

        // The button's attention animation stops once health is above half or no kits are left.
        if(healthBar.GetComponent<Image>().fillAmount > 0.50f || PlayerPrefs.GetInt("TotalHealthKits") <= 0)
       {
        healthIncreaserBtn.GetComponent<Animator>().enabled = false;
        healthIncreaserBtn.GetComponent<Image>().color = new Color(255, 255, 255, 255);
       }

       } else if(healthBar.GetComponent<Image>().fillAmount > 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
       {
            healthBar.GetComponent<Image>().fillAmount = 1;
              //Decrease on kit 
             PlayerPrefs.SetInt("TotalHealthKits", PlayerPrefs.GetInt("TotalHealthKits") - 1);

             noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
       } else if(PlayerPrefs.GetInt("TotalHealthKits") <= 0)
       {
          RewardedVideoDialogueShow();


       }

       //Hide Help Hint Arrow
       if(helpHandGO && Application.loadedLevelName == "Level5")
       {
                helpHandGO.SetActive(false);
                PlayerPrefs.SetString("HandHelpDone", "Done");
       }

        // Any press hides the help hand, but only Level5 records it as done.
        if(helpHandGO)
       {
                helpHandGO.SetActive(false);
              
       }

      
      }


    /// <summary>
    /// Refreshes the kit count on resume, and again one second later, so a count changed while the
    /// app was in the background appears.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
     if(!pauseStatus)
     {
         noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
     }

     Invoke("UpdateValues", 1);
    }

    void UpdateValues()
    {
        noOfKits.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalHealthKits");
    }

    //Rewarded Videos Functions
    public void RewardedVideoDialogueShow()
    {
        rewardedVideoDialogue.SetActive(true);
        // Stops game time while the dialogue is open. cancelRewardedVideoDialogue sets it back to
        // 1.
        Time.timeScale = 0;
    }

    public void WatchRewardedVideoForHealthKits()
    {
        UnityRewardedGO.GetComponent<UnityRewardeVideoAdGamePlay>().ShowUnityAddRewardedVideo("HealthKits");
    }

    public void cancelRewardedVideoDialogue()
    {
        rewardedVideoDialogue.SetActive(false);
        Time.timeScale = 1;
    }

    public void oopssDaialogueCancel()
    {
        oopsAdUnavailableGO.SetActive(false);
    }

    /// <summary>
    /// Starts loading the named scene asynchronously and keeps the operation in asyncvar for the
    /// in-progress checks.
    /// </summary>
    public void LoadALevel(string name)
    {
        asyncvar = Application.LoadLevelAsync(name);
        Load();
    }

    IEnumerator Load() 
    {
      yield return asyncvar;
    }

    //gameover and mission complete helpButtons

    public void nexttogamre()
    {
        // Shows the promotion panel, and closebutofnextg hides it again.
        imagewofnextgame.SetActive(true);
    }

    public void closebutofnextg()
    {
        imagewofnextgame.SetActive(false);
    }

    /// <summary>
    /// Opens the other game's store page outside the app.
    /// </summary>
    public void linkotnext()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.nextgame");
    }




        
 }
