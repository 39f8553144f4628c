using UnityEngine;

public class ShiningStarAnimSpeed : MonoBehaviour {
	public AnimationClip shiningStarAnim;
	private int tempSpeed;
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its maximum, so this yields 1 to 4.
		tempSpeed = Random.Range(1,5);
		GetComponent<Animation>()[shiningStarAnim.name].speed = tempSpeed;
	}
	// Update is called once per frame
	void Update () {
	}
}
