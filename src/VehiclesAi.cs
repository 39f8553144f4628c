/*
 * Patrols a NavMeshAgent between transforms picked at random from AllDestinations, waiting a
 * random number of seconds at each one before picking again. Static enemies never pick a
 * destination, so Update returns before any movement.
 */
using UnityEngine;
using UnityEngine.AI;

public class VehiclesAi : MonoBehaviour {
    public Transform[] AllDestinations;
    NavMeshAgent navAgent;
    Transform currentDest;
    bool getInDestSelection;
    public float patrolspeed = 1.5f;
    public float patrolPointDist = 3;
    public AnimationClip[] StaticAnimations;
    public int patrolPointLeastDelay;
    public int patrolPointMostDelay;
    public bool playerDead;
    int myHealth;
    int index;
    GameObject target;
    bool doTurn;

    public GameObject firePos;

    public bool isStaticEnemy;

    float myTimer;
    // Use this for initialization
    void Start()
    {
        playerDead = false;
        myHealth = 3;
        if (!isStaticEnemy)
        {
            // Scheduled through Invoke instead of called directly, so the first pick runs after
            // Start has finished setting up the agent.
            Invoke("SelectFirstDest", 0);
        }
        navAgent = gameObject.GetComponent<NavMeshAgent>();
        navAgent.speed = patrolspeed;
        index = 0;
        doTurn = false;
        myTimer = 0;
    }


    // Update is called once per frame
    void Update()
    {
        target = GameObject.Find("Player");
        if (doTurn)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * 3f);
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0); //no y
        }

        if (currentDest == null)
        {
            return;
        }

        // getInDestSelection lets this arrival branch run once per destination; only
        // SelectFirstDest sets it again when it picks the next point.
        if (Vector3.Distance(transform.position, currentDest.position) <= patrolPointDist && getInDestSelection)
        {
            // The integer overload of Random.Range excludes its upper bound, so delays of 2 and 5
            // give a wait of 2, 3 or 4 seconds.
            Invoke("SelectFirstDest", Random.Range(patrolPointLeastDelay, patrolPointMostDelay));
            getInDestSelection = false;
            navAgent.Stop(true);
        }
        else if (Vector3.Distance(transform.position, currentDest.position) > patrolPointDist)
        {
            navAgent.Resume();
            navAgent.speed = patrolspeed;
            navAgent.destination = currentDest.position;
            doTurn = false;
        }
    }

    void SelectFirstDest()
    {
        // The same point can be picked again; the agent is then already within patrolPointDist, so
        // the next wait starts at once.
        currentDest = AllDestinations[Random.Range(0, AllDestinations.Length)];
        getInDestSelection = true;
    }
}
