/*
 * Moves the object along its local right axis at zMovementSpeed units per second. Every delay
 * seconds it sets world y to a random value between Lower_val and Upper_val, which is ±3 while
 * Commands plays or the a key is held and 0 otherwise.
 */
using UnityEngine;

public class soundpulse : MonoBehaviour {
	float t;
	public float delay;
	public float Lower_val;
	public float Upper_val;
	public AudioSource Commands;
	// Use this for initialization
	void Start () {
		t=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Commands.isPlaying) {
			Lower_val=-3;
			Upper_val=3;
				}
		else if (Input.GetKey("a")) {
			Lower_val=-3;
			Upper_val=3;
				}
		else{
			Lower_val=0;
			Upper_val=0;
		}
		transform.Translate (Vector3.right * Time.deltaTime * zMovementSpeed);

		if (Time.time > t+delay) {
			transform.position=new Vector3(transform.position.x,Random.Range(Lower_val,Upper_val),transform.position.z);
			t=Time.time;
		}
	
	}
	public float zMovementSpeed = 5f;
}
