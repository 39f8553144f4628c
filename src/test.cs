/*
 * Adds a LineRenderer at Start, which must run before Update fetches it. Each frame, Update places
 * lengthOfLineRenderer vertices 0.5 units apart in x with y = sin(i + time), so the wave scrolls.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 20;
	void Start() {
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.2f,0.2f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	
	void Update() {
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		for(int i = 0; i < lengthOfLineRenderer; i++)
		{
			Vector3 pos = new Vector3(i * 0.5f, Mathf.Sin (i + Time.time), 0.0f);
			lineRenderer.SetPosition(i, pos);
		}
	}
}
