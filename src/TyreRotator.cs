using UnityEngine;

/// <summary>
/// Spins the tyre 50 degrees about X every frame, tied to frame rate.
/// </summary>
public class TyreRotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(50, 0, 0);
    }
}
