using UnityEngine;

/// <summary>
/// Ends the game once mover comes within 3 units.
/// </summary>
public class WithoutFireGameOver : MonoBehaviour {

    public GameObject mover;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(mover.transform.position, transform.position) < 3.0f)
        {
            GameController.isGameOver = true;
        }
	}
}
