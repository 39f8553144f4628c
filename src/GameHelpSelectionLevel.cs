using UnityEngine;

public class GameHelpSelectionLevel : MonoBehaviour {


    public GameObject arrowHelp;
	// Use this for initialization
	void Start () {
        
        // The key is created on the first run only; the arrow keeps showing while the value stays
        // "True".
        if(!PlayerPrefs.HasKey("FirstTimeInstall"))
        {
            PlayerPrefs.SetString("FirstTimeInstall", "True");
        }

        if(PlayerPrefs.GetString("FirstTimeInstall") == "True")
        {
            arrowHelp.SetActive(true);
           
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
