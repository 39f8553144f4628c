/*
 * Runs a mission-selection screen. Start resets the time scale to 1, requests banner and
 * interstitial ads, fits the orthographic camera to the screen width, applies the font, starts
 * music if enabled and deactivates mission entries whose cleared flags are stored in PlayerPrefs.
 * A selection call records a scene name and a numeric index, and every Update rewrites the
 * briefing text from that index. LoadLevel starts an asynchronous scene load, and OnGUI mirrors
 * its progress into a percentage label and a horizontally scaled bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionLevel : MonoBehaviour
{
	/// <summary>
	/// Static, so the chosen index is shared by every instance and survives scene loads; Update
	/// reads it each frame to pick the briefing.
	/// </summary>
	public static int imageCount = 1;
	public static bool isFirstTimeMenuLoaded = true;

	public GameObject TextObj;
	public GameObject TextMisObj;

	public GameObject LoadingTexture;

	private AsyncOperation asyncvar;
	public Text Loadingtext;
	public Image LoadingBar;
	public Texture emptyProgressBar;
	public Texture fullProgressBar;
	public Texture loadingkaTexture;
	public GameObject LoadingGOFull;
	public GameObject BGMusicGO;

	public Font font;

	public AudioClip buttonClick;

	public GameObject mainCanvasText1;
	public GameObject mainCanvasText2;

	public GameObject major;

    public GameObject[] missions;
    public GameObject loadingbarsmine;

    public string levelslection;
   
    void Start()
    {
		Time.timeScale = 1;
		AdsManager.Instance.showBanner ();
        AdsManager.Instance.ShowInterstitail();

        // Sets half the visible height so the view is always 14 world units wide: on 1920x1080,
        // 14/1920*1080/2 ≈ 3.94, giving 7.875 units tall and 14 wide.
        Camera.main.orthographicSize = (14f/Screen.width) * Screen.height / 2f; 

		TextObj.GetComponent<Text>().font = font;
		TextMisObj.GetComponent<Text>().font = font;

		// Only the exact string "True" turns music on; the level flags below compare against
		// lowercase "true" instead.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			BGMusicGO.SetActive(true);
		}

		AudioListener.pause = false;

		print (PlayerPrefs.GetString("level1Clear"));
		print (PlayerPrefs.GetString("level4Clear"));

		// The checks index missions up to element 6, so the array needs at least seven entries or
		// an IndexOutOfRangeException stops the remaining checks and the rest of Start.
		if (PlayerPrefs.GetString("level1Clear") == "true")
		{
			print("i am in ist");
			missions[0].SetActive(false);
		}
		if (PlayerPrefs.GetString("level2Clear") == "true")
		{
			missions[1].SetActive(false);
		}
		if (PlayerPrefs.GetString("level3Clear") == "true")
		{
			missions[2].SetActive(false);
		}
		if (PlayerPrefs.GetString("level4Clear") == "true")
		{
			missions[2].SetActive(false);
		}
		if (PlayerPrefs.GetString("level5Clear") == "true")
		{
			missions[4].SetActive(false);
		}
		if (PlayerPrefs.GetString("level6Clear") == "true")
		{
			missions[5].SetActive(false);
		}
		if (PlayerPrefs.GetString("level7Clear") == "true")
		{
			missions[6].SetActive(false);
		}
		if (PlayerPrefs.GetString("level8Clear") == "true")
		{
			missions[3].SetActive(false);
		}
		if (PlayerPrefs.GetString("level9Clear") == "true")
		{
			missions[4].SetActive(false);
		}
    }

	void Update () {

		print("prefrence" + PlayerPrefs.GetString("level1Clear"));

		// asyncvar is set only by LoadLevel, so Escape returns to the Store scene only before a
		// mission load has begun.
		if(Input.GetKeyUp(KeyCode.Escape) && asyncvar== null)
		{
			Application.LoadLevel("Store");
		}

		// While Level1 is selected, this pins imageCount to 1 every frame and overrides any other
		// value written to the static field.
		if(levelslection == "Level1")
		{
			imageCount = 1;
		}

		// Each index from 1 to 9 has its own briefing; any other value leaves both texts as they
		// were.
		if(imageCount == 1)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 1 :";
			TextObj.GetComponent<Text>().text = "The northside security \npost of the enemy camp \nhas to be cleared for an \neasy security breach. \nGood Luck!";
		}

		if(imageCount == 2)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 2 :";
			TextObj.GetComponent<Text>().text = "  A convoy of 498 Brigade of \nenemy is passing through \n your area. Engage before \nit get vanished, \nGet maximum death toll.";
		}

		if(imageCount == 3)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 3:";
			TextObj.GetComponent<Text>().text = "Enemy forces have \noccupied village near the \nborder and claimed their\n control.Prove them wrong!";
		}

		if(imageCount == 4)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 3:";
			TextObj.GetComponent<Text>().text = "Fresh cadets are being\n mobilised to the border,\n teach them the \nlesson of martyrdom!";
		}
		if(imageCount == 5)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 5:";
			TextObj.GetComponent<Text>().text = "  Enemy organised a Military\nExcercise in the middle of\n desert.They are \npreparing for Attack. \nMake them pay for it.";
		}
		if(imageCount == 6)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 6:";
			TextObj.GetComponent<Text>().text = "  Enemy are busy in their\n yearly victory celebration \nevent, its a perfect time \nfor a surprise attack \non the isolated unit.";
		}
		if(imageCount == 7)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 7:";
			TextObj.GetComponent<Text>().text = "  Enemy command center \ncausing lots of damage, \nmission is to take down \n the entire command \ncenter, Good Luck!";
		}
		if(imageCount == 8)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 4:";
			TextObj.GetComponent<Text>().text = "Enemy forces plan to \nattack north side village \narea and take control,\n rip down their plan\nand kill them. Good Luck!";
		}
		if(imageCount == 9)
		{
			TextMisObj.GetComponent<Text>().text = "Mission 5:";
			TextObj.GetComponent<Text>().text = "Enemy forces capture \nyour man; rescue him \nbefore they cross \nthe border and vanish.";
		}
    }

	void OnGUI()
	{
		if(asyncvar != null)
		{		
			// progress runs from 0 to 1. For example, 0.456 becomes 45.6, is truncated to 45, is
			// shown as "45%", and sets the bar's x scale to 0.45.
			double s = asyncvar.progress*100;      
			s = (int)s;
			Loadingtext.text = s.ToString()+"%";
			LoadingBar.rectTransform.localScale =
                new Vector3((float)s / 100f,LoadingBar.rectTransform.localScale.y,LoadingBar.rectTransform.localScale.y);
		}
	}

	public void clickSound()
	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
			GetComponent<AudioSource>().PlayOneShot(buttonClick,2);
	}

    /// <summary>
    /// Maps "Level1" through "Level9" to the scene name used by LoadLevel and to the briefing
    /// index; any other name changes nothing.
    /// </summary>
    public void missionslection(string name)
    {
		if (name == "Level1")
		{
			levelslection = "Level1";
			imageCount = 1;
		}
		else if (name == "Level2")
		{
			levelslection = "Level2";
			imageCount = 2;
		}
		else if (name == "Level3")
		{
			levelslection = "Level3";
			imageCount = 3;
		}
		else if (name == "Level4")
		{
			levelslection = "Level4";
			imageCount = 4;
		}
		else if (name == "Level5")
		{
			levelslection = "Level5";
			imageCount = 5;
		}
		else if (name == "Level6")
		{
			levelslection = "Level6";
			imageCount = 6;
		}
		else if (name == "Level7")
		{
			levelslection = "Level7";
			imageCount = 7;
		}
		else if (name == "Level8")
		{
			levelslection = "Level8";
			imageCount = 8;
		}
		else if (name == "Level9")
		{
			levelslection = "Level9";
			imageCount = 9;
		}
	}

	public void LoadLevel()
	{
    // Nothing is shown or loaded until a mission has been chosen.
    if(levelslection != null)
    {
	loadingbarsmine.SetActive(true);

   
     // Starts loading the selected scene in the background; from here on, OnGUI sees a non-null
     // asyncvar and updates the bar every GUI pass.
     asyncvar = Application.LoadLevelAsync(levelslection); 
    }
    Load();
	}

	IEnumerator Load()
	{       
		yield return asyncvar;
	}
}
