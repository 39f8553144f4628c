/*
 * Turns DamageSmoke on once DamageManager HP falls below 75% of its Start value.
 */
using UnityEngine;

public class smokeActivator:MonoBehaviour  
{
	private float startHP;
	public GameObject DamageSmoke;

	void Start ()
	{
		startHP=gameObject.GetComponent<DamageManager>().HP;
	}

	void Update () 
	{
		if(gameObject.GetComponent<DamageManager>().HP<startHP*0.75f)
		{
			DamageSmoke.SetActive(true);
		}
	}
}
