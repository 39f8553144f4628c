/*
 * Projects enemyTarget to screen space each Update and, when it falls outside the screen, moves it
 * along the line from the screen centre to the crossed edge; OnGUI draws targetArrow there as a
 * 24-pixel square, flipping y for GUI coordinates.
 */
using UnityEngine;

public class pointer1 : MonoBehaviour {
	
	public Transform enemyTarget;
	public Rect rect;
	public Texture targetArrow;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (enemyTarget != null)
		{
			//find the direction
			Vector3 targetArrowPos = Camera.main.WorldToScreenPoint(enemyTarget.position);
			
			float half_height = Screen.height / 2f;
			float half_width =  Screen.width / 2f;
			// m is the slope of the centre-to-target line. On 1920x1080 a target at (1460, 1290)
			// gives m = 750 / 500 = 1.5, so the top branch yields x = 540 / 1.5 + 960 = 1320.
			float m = ((targetArrowPos.y - half_height) / (targetArrowPos.x - half_width));
			
			// Top and bottom are tested first, so they take precedence over left and right for a
			// target off a corner.
			if (targetArrowPos.y > Screen.height)
			{
				//up
				targetArrowPos.y = Screen.height;
				targetArrowPos.x = (Screen.height - half_height) / m + half_width;
			}
			else if (targetArrowPos.y < 0)
			{
				//if down
				targetArrowPos.y = 7;
				targetArrowPos.x = -half_height / m + half_width;
			}

			else if (targetArrowPos.x > Screen.width)
			{
				//if right
				targetArrowPos.x = Screen.width - 7;
				targetArrowPos.y = (m * (targetArrowPos.x - half_width)) + (half_height);
			}
			else if (targetArrowPos.x < 0)
			{
				//if left
				targetArrowPos.x = 0;
				targetArrowPos.y = (m * (targetArrowPos.x - half_width)) + (half_height);
			}
			//GUI draw
			rect = new Rect(targetArrowPos.x, Screen.height - targetArrowPos.y, 24, 24);
		}
	}
	void OnGUI()
	{
		if (enemyTarget != null)
			GUI.DrawTexture(rect, targetArrow);
	}
}
