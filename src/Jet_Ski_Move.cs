/*
 * Moves a jet ski with a NavMeshAgent through JetSkiMovePoints in order, looping back to the first
 * point. When the player hits it, the rider model is replaced by a detached CharacterAI object
 * that starts swimming with physics enabled, and the agent is disabled three seconds later.
 * CharacterAI is set to null after the swap, so the rider is released only once.
 */
using UnityEngine;

public class Jet_Ski_Move : MonoBehaviour
{
    Refrences Data;
    /// <summary>
    /// Index of the current target. GenrateRandomPath increments it before use, so the first target
    /// set from Start is this value plus one.
    /// </summary>
    public int RandomNumber;
    bool OnLand;

    public GameObject CharacterChildSimple, CharacterAI;
    public GameObject WaterEffect;
    NavMeshAgent agent;

    Transform player;

    void Awake()
    {
        Data = FindObjectOfType<Refrences>();
        agent = GetComponent<NavMeshAgent>();
    }

    // Use this for initialization
    void Start()
    {
        GenrateRandomPath();
        player = GameObject.FindWithTag("Player").transform;
    }

    void LateUpdate()
    {
        if (Vector3.Distance(transform.position, Data.JetSkiMovePoints[RandomNumber].transform.position) < 2)
        {
            GenrateRandomPath();
        }
    }

    public void GenrateRandomPath()
    {
        RandomNumber++;
        // Wraps past the end: with 4 points, index 3 becomes 4 and then resets to 0.
        if (RandomNumber >= Data.JetSkiMovePoints.Length)
        {
            RandomNumber = 0;
        }
        agent.SetDestination(Data.JetSkiMovePoints[RandomNumber].transform.position);
    }
    void OnCollisionEnter(Collision collide)
    {
        if (collide.transform.CompareTag("Player"))
        {
            // Scheduled on every player collision, including ones after the rider has been
            // released.
            Invoke("Stop_Ski", 3);
            if (CharacterAI)
            {
                CharacterAI.transform.parent = null;
                CharacterChildSimple.SetActive(false);
                CharacterAI.SetActive(true);
                CharacterAI.GetComponent<StartSwimming>().enabled = true;
                CharacterAI.GetComponent<Rigidbody>().isKinematic = false;
                CharacterAI.GetComponent<BoxCollider>().enabled = true;
                CharacterAI = null;
            }

        }
    }

    void ResizeCollider()
    {
        CharacterAI.GetComponent<BoxCollider>().center = new Vector3(-0.01652511f, 0.173135f, -0.03985627f);
        CharacterAI.GetComponent<BoxCollider>().size = new Vector3(0.2850138f, 0.3498826f, 1.825115f);
    }

    void Stop_Ski()
    {
        agent.enabled = false;
    }
}
