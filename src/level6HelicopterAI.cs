/*
 * Flies the helicopter through FlyingPoints in order, choosing how it moves and which animator
 * state it plays from the name of the current point. Once it is within 0.5 units of that point,
 * Update moves on to the next index.
 */
using UnityEngine;

public class level6HelicopterAI : MonoBehaviour
{
    public GameObject[] FlyingPoints;
    public int pointIndex;
    public Animator myAnimator;
    // Use this for initialization
    void Start()
    {
        myAnimator.enabled = true;
        myAnimator.SetInteger("AnimValue", 0);
    }

    // Update is called once per frame
    void Update()
    {

        // Only "up", "leftforward" and "forward" move the helicopter; a point with any other name
        // is reached only if the helicopter is already within 0.5 units of it.
        if (FlyingPoints[pointIndex].name == "up")
        {
            TranslateUpward();
        }
        else if (FlyingPoints[pointIndex].name == "leftforward")
        {
            TurnLeftToward();
            myAnimator.SetInteger("AnimValue", 2);
        }
        else if (FlyingPoints[pointIndex].name == "forward")
        {
            myAnimator.SetInteger("AnimValue", 1);
            TranslateForward();
        }

        if (Vector3.Distance(transform.position, FlyingPoints[pointIndex].transform.position) < 0.5f)
        {
            pointIndex += 1;
        }
    }

    void TranslateUpward()
    {
        // This moves along local up only, so an "up" point must lie within 0.5 units of the
        // vertical line through the helicopter, or it is never reached.
        transform.Translate(0, Time.deltaTime * 1.5f, 0);
    }

    void TranslateForward()
    {
        transform.Translate(0, 0, Time.deltaTime * 10);
    }
    void TurnLeftToward()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position), Time.deltaTime * 1);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        transform.Translate(0, 0, Time.deltaTime * 3);
    }
    void TurnRightToward()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position), Time.deltaTime * 0.5f);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }
}
