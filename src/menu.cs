/*
 * Runs the main menu: a loading screen on first entry, saved sound and music switches, a settings
 * panel, an info page, an exit dialogue, and scene loads for missions and the store. Sound and
 * music settings are kept in PlayerPrefs as "True"/"False" strings, which other scripts also read.
 * Start copies them into the local flags and on/off icons, and the toggles write them back. Escape
 * is ignored until loadingDone has run.
 */
using UnityEngine;

public class menu : MonoBehaviour {

    public GameObject NormalCanvas;
    public GameObject loadingTex;
    public GameObject exitDialogueCanvas;
    public GameObject informationCanvas;

    bool isQuit;
    bool SoundOn;
    bool MusicOn;

    public GameObject SoundOnGO;
    public GameObject SoundOffGO;
    public GameObject MusicOnGO;
    public GameObject MusicOffGO;
    public GameObject BGMusicGO;
    bool isInfo;

    public AudioClip buttonClick;

    /// <summary>
    /// Static, so it keeps its value across scene loads in the same run, and only the first menu
    /// visit shows the five-second loading screen.
    /// </summary>
    public static bool firstTimeGameStart = true;
    bool EscPressAllowed;

    bool settingAreOn;

    public GameObject swipeGO;

    public Animator fader;

	public GameObject moreAppsGO;
	public GameObject shareGO;
	public GameObject InfoGO;
	public GameObject adsGO;


    // Use this for initialization

    void Awake()
    {
        // AudioListener.pause is global, so a pause left from an earlier scene would otherwise
        // keep the menu silent.
        AudioListener.pause = false;
        if (!PlayerPrefs.HasKey("TotalCash"))
        {
            PlayerPrefs.SetInt("TotalCash", 0);
        }
    }
    void Start()
    {
        // GetString returns an empty string for a missing key, so these defaults apply only on
        // first launch.
        if (PlayerPrefs.GetString("SoundOn") == string.Empty)
        {
            PlayerPrefs.SetString("SoundOn", "True");
            SoundOn = true;
        }

        if (PlayerPrefs.GetString("MusicOn") == string.Empty)
        {
            PlayerPrefs.SetString("MusicOn", "True");
            MusicOn = true;
        }


        //***************for sound on off***************************************
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn = true;
            SoundOffGO.SetActive(false);
            SoundOnGO.SetActive(true);
        }
        // A value other than "True" or "False" leaves the flag false and the icons as they were
        // set in the scene.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn = false;
            SoundOnGO.SetActive(false);
            SoundOffGO.SetActive(true);
        }

        //***************for Music on off***************************************
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn = true;
            MusicOffGO.SetActive(false);
            MusicOnGO.SetActive(true);
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn = false;
            MusicOnGO.SetActive(false);
            MusicOffGO.SetActive(true);
        }
        PlayerPrefs.Save();

        BGMusicGO.SetActive(MusicOn);

        if (firstTimeGameStart == true)
        {
            firstTimeGameStart = false;
            Invoke("loadingDone", 5);
        }
        else
        {
            loadingDone();
        }
    }
    void loadingDone()
    {
        loadingTex.SetActive(false);
        NormalCanvas.SetActive(true);
        EscPressAllowed = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Escape toggles the exit dialogue, except while the info page is open, where it closes
        // the info page instead.
        if (Input.GetKeyUp(KeyCode.Escape) && (isInfo == false) && (EscPressAllowed == true))
        {
            isQuit = !isQuit;
            if (isQuit == true)
            {
                NormalCanvas.SetActive(false);
                exitDialogueCanvas.SetActive(true);
            }
            else
            {
                exitDialogueCanvas.SetActive(false);
                NormalCanvas.SetActive(true);
            }
        }
        else if (Input.GetKeyUp(KeyCode.Escape) && (isInfo == true) && (EscPressAllowed == true))
        {
            InfoBackPressed();
        }
    }
    void OnGUI()
    {
    }
    public void PlayClicked()
    {
        clickSound();
        SelectionLevel.imageCount = 1;
        Application.LoadLevel("MissionSelection");
    }
    public void ToggleMusic()
    {
        clickSound();
        print("ToggleMusic");
        MusicOn = !MusicOn;
        MusicOffGO.SetActive(!MusicOn);
        MusicOnGO.SetActive(MusicOn);
        BGMusicGO.SetActive(MusicOn);
        if (MusicOn == false)
        {
            PlayerPrefs.SetString("MusicOn", "False");
        }
        else if (MusicOn == true)
        {
            PlayerPrefs.SetString("MusicOn", "True");
        }
        PlayerPrefs.Save();
    }

    public void ToggleSound()
    {
        // The click plays before the flip, using the old setting: switching sound off still
        // clicks, and switching it on is silent.
        clickSound();

        print("ToggleSound");
        SoundOn = !SoundOn;
        SoundOnGO.SetActive(SoundOn);
        SoundOffGO.SetActive(!SoundOn);
        if (SoundOn == false)
        {
            PlayerPrefs.SetString("SoundOn", "False");
        }
        else if (SoundOn == true)
        {
            PlayerPrefs.SetString("SoundOn", "True");
        }
        PlayerPrefs.Save();
    }

    public void ShareClicked()
    {
        clickSound();
    }
    public void MoreAppsClicked()
    {
        clickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
    }
    public void InfoClicked()
    {
        clickSound();
        isInfo = true;
        NormalCanvas.SetActive(false);
        informationCanvas.SetActive(true);
    }
    public void InfoBackPressed()
    {
        clickSound();
        isInfo = false;
        informationCanvas.SetActive(false);
        NormalCanvas.SetActive(true);
    }
    public void StoreBtnClicked()
    {
        clickSound();
        // While settings are open, the store button closes the panel instead of leaving the scene.
        if (settingAreOn == false)
        {
            clickSound();
            Application.LoadLevel("Store");
        }
        else if (settingAreOn == true)
        {
            SettingOff();
        }
    }
    public void RemoveAdClicked()
    {
        clickSound();
    }
    public void YesQuit()
    {
        clickSound();
        Application.Quit();
    }
    public void NoQuit()
    {
        clickSound();
        isQuit = false;
        exitDialogueCanvas.SetActive(false);
        NormalCanvas.SetActive(true);
    }
    public  void clickSound()
    {
        // Needs an AudioSource on this object; a volume scale of 2 plays the clip at twice the
        // source's volume.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
        }
    }
    public void settingsClicked()
    {
        //if we are closed
        if (settingAreOn == false)
        {
            settingAreOn = true;

            swipeGO.SetActive(true);

            // The icons are set from the flags, so the panel opens showing the current sound and
            // music state.
            SoundOnGO.SetActive(SoundOn);
            SoundOffGO.SetActive(!SoundOn);
            MusicOffGO.SetActive(!MusicOn);
            MusicOnGO.SetActive(MusicOn);

			moreAppsGO.SetActive (true);
			shareGO.SetActive (true);
			InfoGO.SetActive (true);
			adsGO.SetActive (true);


        }
        //If we are open/on
        else if (settingAreOn == true)
        {
            SettingOff();
        }
    }

    public void SettingOff()
    {
        settingAreOn = false;
        
		moreAppsGO.SetActive (false);
		shareGO.SetActive (false);
		InfoGO.SetActive (false);
		adsGO.SetActive (false);
        
        // Both states of each icon are hidden, so neither switch can be seen or clicked until
        // settings are opened again.
        SoundOnGO.SetActive(false);
        SoundOffGO.SetActive(false);
        MusicOffGO.SetActive(false);
        MusicOnGO.SetActive(false);

        swipeGO.SetActive(false);
    }

}
