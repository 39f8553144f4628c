using UnityEngine;

public class SirenSound : MonoBehaviour {

	public AudioClip siren;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While this condition holds, a new Invoke is scheduled on every frame.
		if(PlayerPrefs.GetString("SoundOn") == "True" && FPSInputController.firstFire)
		{
		Invoke ("SirenStart", 1);
		}
	}

	void SirenStart()
	{
		GetComponent<AudioSource>().enabled = true;

		// The object is removed after two clip lengths. For example, a 3 second siren is destroyed
		// after 6 seconds.
		Destroy(gameObject, siren.length*2);
	}
}
