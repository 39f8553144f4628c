using UnityEngine;

/// <summary>
/// The sniper gun's shared state: whether the scope is zoomed, and whether a rewarded video has granted bullets.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool gunIsZoomed;
	public static bool giveRewards;
}
