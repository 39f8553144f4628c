using UnityEngine;

public class SetActiveFalseTimer : MonoBehaviour {

	//The time to deactivate this game object after its been set to active
	public float timer;
	
	/// <summary>
	/// Scheduled on every enable, so the object hides itself timer seconds after each activation.
	/// </summary>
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
