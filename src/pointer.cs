/*
 * Marks enemies with screen-space UI arrows and IMGUI textures. Each LateUpdate, paint rewinds a
 * pool cursor. For every object tagged EnemyTag that is off screen or behind the camera, it takes
 * an arrow from the pool and places it on an inset rectangle around the screen centre, rotated by
 * the enemy's direction. cleanPool then destroys the pooled arrows that frame left unused. OnGUI
 * separately draws IndicatorTex centred on each enemy that is visible in front of the camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pointer : MonoBehaviour
{
	List<Image> arrowPool = new List<Image>();
	public Image indicatorPrefeb;
	public Image arrowPrefeb;
	public GameObject Player;
	/// <summary>
	/// Number of pooled arrows handed out this frame; resetPool sets it to 0 and each getArrow call
	/// advances it by one.
	/// </summary>
	int arrowPoolCursor;
	public string PlayerTag;
	public string EnemyTag;
	private Vector3 indicatrPos;
	public Texture IndicatorTex;
	public Texture ArrowTex;
	float rotAngle;

	Vector2 pivotPoint;

	void Start()
	{
		Player = GameObject.FindGameObjectWithTag(PlayerTag);
	}

	void LateUpdate()
	{
		paint();
		cleanPool();
	}

	void paint()
	{
		resetPool();

		GameObject[] enemys = GameObject.FindGameObjectsWithTag(EnemyTag);

	    foreach (GameObject enemy in enemys)
	    {
	        if (enemy.tag != PlayerTag)
	        {			

				Vector3 screenPoint = Camera.main.WorldToScreenPoint(enemy.transform.position);
				
				Color color;

				if (enemy.tag == EnemyTag)
				{
					color = Color.red;
				}
				else
				{
					color = Color.green;
				}
				
				// Enemies already visible in front of the camera get no arrow; OnGUI marks them
				// instead.
				if(screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < Screen.width && screenPoint.y > 0 && screenPoint.y < Screen.height)
				{
					continue;
				}

				if(screenPoint.z < 0)
				{
					screenPoint *= -1;
				}
				
				Vector3 screenCenter = new Vector3(Screen.width,  Screen.height,  0 ) / 2;
				
				screenPoint -= screenCenter;
				
				// The -90° shift swaps the terms, so cos holds the y direction and sin holds the x
				// direction from the centre, and m = cos / sin is the slope y/x of the line to the
				// enemy.
				float angle = Mathf.Atan2 (screenPoint.y, screenPoint.x);

				angle -= 90 * Mathf.Deg2Rad;

				float cos = Mathf.Cos(angle);
				float sin = -Mathf.Sin(angle);

				screenPoint = screenCenter + new Vector3( sin*150, cos*150, 0);

				float m = cos / sin;

				Vector3 screenBounds = screenCenter  * 0.85f;

				// Pins the point to the top or bottom inset edge along that slope. On 1920x1080
				// the bounds are (816, 459); an enemy at 45° (m = 1) lands at (459, 459).
				if(cos >0)
				{
					screenPoint = new Vector3(screenBounds.y/m, screenBounds.y, 0);
				}
				else
				{
					screenPoint = new Vector3(-screenBounds.y/m, -screenBounds.y, 0);
				}


				// If the edge hit lies past a side, switch to that side. At 10° (m ≈ 0.176), x =
				// 459 / 0.176 ≈ 2603 > 816, so the point becomes (816, ≈144).
				if(screenPoint.x > screenBounds.x)  //out of bounds
				{
					screenPoint = new Vector3(screenBounds.x, screenBounds.x * m, 0);
				}
				else if(screenPoint.x < -screenBounds.x)  //out of bounds
				{
					screenPoint = new Vector3(-screenBounds.x, -screenBounds.x * m, 0);
				}
				
				Image arrow = getArrow();

				arrow.color = color;
				
				arrow.transform.localPosition = screenPoint;

				arrow.transform.localRotation = Quaternion.Euler(0, 0, angle * Mathf.Rad2Deg + 180);


			}
	    }

	}

	void resetPool()
	{
		arrowPoolCursor = 0;
	}

	/// <summary>
	/// Reuses the pool entry at the cursor, or instantiates a new arrow under this transform once
	/// the pool is exhausted, so arrows persist across frames.
	/// </summary>
	Image getArrow()
	{
		Image item;

		if (arrowPoolCursor < arrowPool.Count)
		{
			item = arrowPool[arrowPoolCursor];
		}
		else
		{
			item = Instantiate(arrowPrefeb);
			item.transform.SetParent(transform);
			arrowPool.Add(item);
		}

		arrowPoolCursor++;

		return item;
	}

	/// <summary>
	/// Trims from the end down to the cursor, so the pool size matches this frame's arrow count; 5
	/// arrows last frame and 3 now destroys 2.
	/// </summary>
	void cleanPool()
	{
		while (arrowPool.Count > arrowPoolCursor)
		{
			Image temp = arrowPool[arrowPool.Count - 1];
			arrowPool.Remove(temp);
			Destroy(temp.gameObject);
		}
	}

	
	void OnGUI()
	{
		GameObject[] enemys = GameObject.FindGameObjectsWithTag(EnemyTag);

	    foreach (GameObject enemy in enemys)
	    {
	        if (enemy.tag != PlayerTag)
	        {	
				
				Vector3 screenPoint = Camera.main.WorldToScreenPoint(enemy.transform.position);
				
				Color color;

				if (enemy.tag == EnemyTag)
				{
					color = Color.red;
				}
				else
				{
					color = Color.green;
				}
				
				if(screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < Screen.width && screenPoint.y > 0 && screenPoint.y < Screen.height)
				{

					indicatrPos=screenPoint;
					// GUI y runs downward, hence Screen.height - y. The square's side is 10% of
					// the screen height, centred on the enemy; at 1080 pixels that is 108 pixels,
					// offset by 54.
					GUI.DrawTexture(new Rect(indicatrPos.x - Screen.height * (0.05f),(Screen.height - indicatrPos.y) - Screen.height*(0.05f),Screen.height*(0.1f),Screen.height*(0.1f)),IndicatorTex);
				}
			}
	   }
	}

}
