using UnityEngine;

/// <summary>
/// Scales the texture inset relative to a 470-pixel-high reference and centres it, e.g. at 940 high
/// a 100-wide inset becomes 200 with x -100.
/// </summary>
public class guiTextureset : MonoBehaviour {
    void Awake(){
        Rect _rect= this.GetComponent<GUITexture>().pixelInset;
        _rect.width *= Screen.height / 470.0f;
        _rect.height *= Screen.height / 470.0f;
        _rect.x = _rect.width / -2; //center
        _rect.y = _rect.height / -2; //center
        this.GetComponent<GUITexture>().pixelInset = _rect;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
