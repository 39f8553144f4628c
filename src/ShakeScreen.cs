/*
 * Jitters local z by up to ±shakeAmount while shake counts down and an EnemyRoot-tagged object
 * exists, then snaps to the local origin.
 */
using UnityEngine;

public class ShakeScreen : MonoBehaviour {

	public Camera camera;
	public float shake = 1f;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (shake > 0 && GameObject.FindGameObjectsWithTag("EnemyRoot").Length > 0)
		{
			transform.localPosition = new Vector3(
				transform.localPosition.x,
				transform.localPosition.y,
				Random.insideUnitSphere.z * shakeAmount);
			
			// With shake 1 and decreaseFactor 1, jitter lasts about one second.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0.0f;
			transform.localPosition = new Vector3(0,0, 0);
		}
	}
}
