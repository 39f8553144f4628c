using UnityEngine;
using UnityEngine.UI;
public class tttt : MonoBehaviour 
{
	public WeaponLauncher wp;
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{

		// GetKey is true on every frame the key is held, so Shoot is called once per frame.
		if(Input.GetKey(KeyCode.Space))
		{
			wp.Shoot();
			
		}
	}
}
