using UnityEngine;

/// <summary>
/// The prisoner of Level9; lockBroken turns true once the player has shot the lock.
/// </summary>
public class PrisonerAI : MonoBehaviour {

	public static bool lockBroken;
}
