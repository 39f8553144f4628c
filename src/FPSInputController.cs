using UnityEngine;

/// <summary>
/// The player's input component; GameController turns it off when a menu is up. While enabled, the fire key
/// marks the player's first shot.
/// </summary>
public class FPSInputController : MonoBehaviour {

	public static bool firstFire;

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Space))
		{
			firstFire = true;
		}
	}
}
