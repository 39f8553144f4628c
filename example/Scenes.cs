// The scenes, built in code as their scene files would hold them: objects, components and inspector values.
// Build indices: 0 Menu, 1 MissionSelection, 2 Store (its scripts are not in this project), 3-11 Level1-Level9.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        // The order of the AddScene calls fixes the build indices that LoadLevel and LoadScene
        // use.
        SceneManager.AddScene("Menu", Menu);
        SceneManager.AddScene("MissionSelection", MissionSelection);
        // Store registers a builder that creates nothing.
        SceneManager.AddScene("Store", () => { });
        for (int n = 1; n <= 9; n++)
        {
            // A fresh copy per iteration gives each lambda its own level. Capturing n directly
            // would leave every lambda seeing the value after the loop, 10.
            int level = n;
            SceneManager.AddScene("Level" + n, () => Level(level));
        }
    }

    /// <summary>
    /// localPosition is reset to zero after parenting, so any position must be set afterward with
    /// At.
    /// </summary>
    static GameObject Go(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        // With no parent, the object stays at the scene root.
        if (parent) go.transform.SetParent(parent.transform);
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static T Ui<T>(string name, GameObject parent) where T : Component => Go(name, parent, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Returns the same object so calls chain. Its children also become inactive in the hierarchy.
    /// </summary>
    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The position is local, so under a parent it is relative to that parent.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Handlers are added in the order given. None at all still gives a button with an Image.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, params Action[] handlers)
    {
        GameObject go = Go(name, parent, typeof(Image), typeof(Button));
        foreach (Action handler in handlers) go.GetComponent<Button>().onClick.AddListener(handler);
        return go;
    }

    /// <summary>
    /// The flag applies to the AudioSource component only; the object itself stays active.
    /// </summary>
    static GameObject Audio(string name, bool enabled, GameObject parent = null)
    {
        GameObject go = Go(name, parent, typeof(AudioSource));
        go.GetComponent<AudioSource>().enabled = enabled;
        return go;
    }

    /// <summary>
    /// Unless a length is given, a clip is 1 second long.
    /// </summary>
    static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };

    // Art is not part of this project: textures are blank placeholders.
    static Texture Tex(string name) => new Texture { name = name };

    static void Menu()
    {
        Go("AdsManager", null, typeof(AdsManager));
        menu m = Go("MenuManager", null, typeof(AudioSource), typeof(menu)).GetComponent<menu>();
        m.buttonClick = Clip("ButtonClick");
        m.loadingTex = Go("LoadingScreen", null, typeof(Image));
        // The main menu canvas starts inactive, and with it every button placed on it.
        GameObject canvas = m.NormalCanvas = Off(Go("NormalCanvas", null, typeof(RectTransform)));
        Btn("Play", canvas, m.PlayClicked);
        Btn("Settings", canvas, m.settingsClicked);
        Btn("Store", canvas, m.StoreBtnClicked);
        // The On and Off buttons of each pair call the same toggle method.
        m.SoundOnGO = Btn("SoundOn", canvas, m.ToggleSound);
        m.SoundOffGO = Btn("SoundOff", canvas, m.ToggleSound);
        m.MusicOnGO = Btn("MusicOn", canvas, m.ToggleMusic);
        m.MusicOffGO = Btn("MusicOff", canvas, m.ToggleMusic);
        m.swipeGO = Off(Go("Swipe", canvas, typeof(Image)));
        m.moreAppsGO = Off(Btn("MoreApps", canvas, m.MoreAppsClicked));
        m.shareGO = Off(Btn("Share", canvas, m.ShareClicked));
        m.InfoGO = Off(Btn("Info", canvas, m.InfoClicked));
        m.adsGO = Off(Btn("RemoveAd", canvas, m.RemoveAdClicked));
        m.informationCanvas = Off(Go("InformationCanvas", null, typeof(RectTransform)));
        Btn("InfoBack", m.informationCanvas, m.InfoBackPressed);
        m.exitDialogueCanvas = Off(Go("ExitDialogue", null, typeof(RectTransform)));
        Btn("Yes", m.exitDialogueCanvas, m.YesQuit);
        Btn("No", m.exitDialogueCanvas, m.NoQuit);
        m.BGMusicGO = Audio("BGMusic", true);
        m.fader = Go("Fader", null, typeof(Animator)).GetComponent<Animator>();
    }

    static void MissionSelection()
    {
        Go("AdsManager", null, typeof(AdsManager));
        Camera("MainCamera").GetComponent<Camera>().orthographic = true;
        SelectionLevel s = Go("SelectionLevel", null, typeof(AudioSource), typeof(SelectionLevel)).GetComponent<SelectionLevel>();
        s.buttonClick = Clip("ButtonClick");
        s.font = new Font { name = "BriefingFont" };
        GameObject canvas = Go("Canvas", null, typeof(RectTransform));
        s.TextMisObj = Go("BriefingHeader", canvas, typeof(Text));
        s.TextObj = Go("BriefingText", canvas, typeof(Text));
        s.loadingbarsmine = Off(Go("LoadingBar", canvas, typeof(RectTransform)));
        s.Loadingtext = Ui<Text>("LoadingPercent", s.loadingbarsmine);
        s.LoadingBar = Ui<Image>("LoadingBarFill", s.loadingbarsmine);
        s.BGMusicGO = Off(Audio("BGMusic", true));
        s.emptyProgressBar = Tex("EmptyProgressBar");
        s.fullProgressBar = Tex("FullProgressBar");
        s.loadingkaTexture = Tex("LoadingTexture");
        // The scene builds seven mission entries, nine level buttons and four locked/unlocked
        // image pairs.
        s.missions = new GameObject[7];
        for (int i = 0; i < 7; i++) s.missions[i] = Go("MissionEntry" + (i + 1), canvas, typeof(Image));
        // Level1 is the selection until a level button is pressed.
        s.levelslection = "Level1";
        for (int n = 1; n <= 9; n++)
        {
            string level = "Level" + n;
            // Each button calls missionslection with its own level string and then clickSound.
            // level is declared inside the loop body, so each lambda keeps its own value.
            Btn(level, canvas, () => s.missionslection(level), s.clickSound);
        }
        Btn("StartMission", canvas, s.LoadLevel, s.clickSound);
        Go("GameHelp", null, typeof(GameHelpSelectionLevel)).GetComponent<GameHelpSelectionLevel>().arrowHelp = Off(Go("HelpArrow", canvas, typeof(Image)));
        UnlockedMissionImageSelector u = Go("UnlockedImages", null, typeof(UnlockedMissionImageSelector)).GetComponent<UnlockedMissionImageSelector>();
        u.lockedImageGO = new GameObject[4];
        u.unlockedImageGO = new GameObject[4];
        // The four locked images start active and their unlocked counterparts inactive.
        for (int i = 0; i < 4; i++)
        {
            u.lockedImageGO[i] = Go("LockedMission" + (i + 1), canvas, typeof(Image));
            u.unlockedImageGO[i] = Off(Go("UnlockedMission" + (i + 1), canvas, typeof(Image)));
        }
    }
}
