/*
 * Turns its game object off timer seconds after every enable.
 */
using UnityEngine;

public class SetMeFalse : MonoBehaviour {

	public float timer;
	
	void OnEnable () 
	{
		
		Invoke("SetFalse", timer);
		
	}
	
	void Update()
	{
		
	}
	
	void SetFalse()
	{
		this.gameObject.SetActive(false);
	}
}
