/*
 * In Awake, before the first frame, shows the unlocked image in place of the locked one for each
 * of the first four missions whose "levelNClear" PlayerPrefs string is "true".
 */
using UnityEngine;

public class UnlockedMissionImageSelector : MonoBehaviour
{
    public GameObject[] lockedImageGO;
    public GameObject[] unlockedImageGO;

    // Use this for initialization
    void Awake()
    {
        // The match is case-sensitive and a missing key reads as empty, so those missions keep
        // their images as authored; both arrays need at least four entries.
        if (PlayerPrefs.GetString("level1Clear") == "true")
        {
            lockedImageGO[0].SetActive(false);
            unlockedImageGO[0].SetActive(true);
        }
        if (PlayerPrefs.GetString("level2Clear") == "true")
        {
            lockedImageGO[1].SetActive(false);
            unlockedImageGO[1].SetActive(true);
        }
        if (PlayerPrefs.GetString("level3Clear") == "true")
        {
            lockedImageGO[2].SetActive(false);
            unlockedImageGO[2].SetActive(true);
        }
        if (PlayerPrefs.GetString("level4Clear") == "true")
        {
            lockedImageGO[3].SetActive(false);
            unlockedImageGO[3].SetActive(true);
        }
    }

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
