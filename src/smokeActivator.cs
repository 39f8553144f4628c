using UnityEngine;

public class smokeActivator:MonoBehaviour  
{
	private float temp; 
	public GameObject DamageSmoke;

	void Start ()
	{
		// This is the starting HP. Smoke turns on once HP falls below 75% of it and is never
		// turned off here.
		temp=gameObject.GetComponent<DamageManager>().HP;
	}

	void Update () 
	{
		if(gameObject.GetComponent<DamageManager>().HP<temp*0.75f)
		{
			DamageSmoke.SetActive(true);
		}
	}
}
