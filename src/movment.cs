/*
 * Moves the player toward left, right and centre target objects at 0.5 units per second while a
 * direction flag is set. It plays the movement sound while moving if sound is on. OnGUI sets the
 * flags from GUI buttons in the Windows editor, or from touches on two screen rectangles
 * elsewhere. Update applies the flags and clears each one when its target is reached.
 */
using UnityEngine;

public class movment : MonoBehaviour {
    bool moveRight;
    bool moveLeft;
    bool moveToCenter;
    public GameObject Ltarget;
    public GameObject Rtarget;
    public GameObject Ctarget;
    /// <summary>
    /// Built once in Start from the screen size; on 1920x1080, rightRect starts at x 1766.4, y
    /// 453.6 and is 124.8 by 134.4 pixels, its height also scaled by width so the button keeps its
    /// shape.
    /// </summary>
    Rect rightRect;
    Rect leftRect;

    public Texture rightTex;
    public Texture leftTex;

    public GUISkin mySkin;

    public GameObject leftGlow;
    public GameObject RightGlow;

    public GameObject leftArrow;
    public GameObject RightArrow;
	// Use this for initialization
    void Start()
    {
        moveRight = false;
        moveLeft = false;

        rightRect = new Rect(Screen.width * 0.92f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
        leftRect = new Rect(Screen.width * 0.085f, Screen.height * 0.42f, Screen.width * 0.065f, Screen.width * 0.07f);
    }
    void Update()
    {
        if (moveLeft)
        {
            transform.position = Vector3.MoveTowards(transform.position, Ltarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                // The sound object is looked up by name each frame, so an object named
                // PlayerMovementSound with an AudioSource must exist in the scene.
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        if (moveRight == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, Rtarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        if(moveToCenter)
        {
            transform.position = Vector3.MoveTowards(transform.position, Ctarget.transform.position, 0.5f * Time.deltaTime);
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = true;
            }
        }
        if (moveLeft == false && moveRight == false)
        {
            GameObject.Find("PlayerMovementSound").GetComponent<AudioSource>().enabled = false;
        }

        // MoveTowards lands exactly on the target once it is within one step, so a distance of
        // exactly zero marks arrival; the arrow and glow for that side are then hidden.
        if ((transform.position - Rtarget.transform.position).sqrMagnitude <= 0)
        {
            moveRight = false;
            RightArrow.SetActive(false);
            RightGlow.SetActive(false);
        }
        if ((transform.position - Ltarget.transform.position).sqrMagnitude <= 0)
        {
            moveLeft = false;
            leftArrow.SetActive(false);
            leftGlow.SetActive(false);
        }
        if ((transform.position - Ctarget.transform.position).sqrMagnitude <= 0)
        {
            moveToCenter = false;
        }
    }
    void OnGUI()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width * 0.07f), "Left"))
            {
                // The Left button turns on the right-hand arrow and glow, so the opposite side's
                // hint shows while moving left.
                RightArrow.SetActive(true);
                RightGlow.SetActive(true);
                print("distance from left: " + (transform.position - Ltarget.transform.position).sqrMagnitude);
                // sqrMagnitude is never negative, so this test always passes.
                if ((transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = false;
                    moveLeft = true;
                }
            }

            else if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.3f, Screen.width * 0.065f, Screen.width * 0.07f), "Right"))
            {
                leftArrow.SetActive(true);
                leftGlow.SetActive(true);
                print("distance from right: " + (transform.position - Rtarget.transform.position).sqrMagnitude);
                if ((transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                {
                    moveRight = true;
                    moveLeft = false;
                }
            }
            else
            {
                moveRight = false;
                moveLeft = false;
            }
        }
        else if (Gun.gunIsZoomed == false)
        {
            // Both flags are cleared on every GUI call and set again only for touches now inside a
            // rectangle, so the player moves only while a finger stays on a button. While the gun
            // is zoomed, this branch is skipped and the flags keep their last values.
            moveRight = false;
            moveLeft = false;

            for (int i = 0; i < Input.touchCount; i++)
            {
                if (rightRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    if ((transform.position - Rtarget.transform.position).sqrMagnitude >= 0)
                    {
                        moveRight = true;
                        moveLeft = false;

                        RightArrow.SetActive(true);
                        RightGlow.SetActive(true);

                        leftArrow.SetActive(true);
                        leftGlow.SetActive(true);
                    }
                }
            }
            for (int i = 0; i < Input.touchCount; i++)
            {
                // The left loop runs after the right one, so with both buttons touched the player
                // moves left.
                if (leftRect.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
                {
                    if ((transform.position - Ltarget.transform.position).sqrMagnitude >= 0)
                    {
                        moveRight = false;
                        moveLeft = true;

                        leftArrow.SetActive(true);
                        leftGlow.SetActive(true);

                        RightArrow.SetActive(true);
                        RightGlow.SetActive(true);
                    }
                }
            }
        }
    }
}
