using UnityEngine;

public class testeeee : MonoBehaviour {
	public float minimum=10.0f;
	public float maximum=20.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// The lerp factor is deltaTime * 5, not accumulated. At 60 fps t is about 0.083, so x is about
	// 10.8 and depends on frame time.
	transform.position=new Vector3(Mathf.Lerp(minimum,maximum,Time.deltaTime*5),0,0);
		print ("" +
			transform.position.x);
	}
}
