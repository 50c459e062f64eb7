/*
 * Moves a hunter NPC through a water phase and then a land phase, using a NavMeshAgent and
 * Animator flags. Awake leaves the agent disabled. The first Water collision enables it, sets Swim
 * and sends it to a random waypoint from the list that path selects. The first Land collision
 * switches to walking, and two seconds later SwitchToFiring stops the agent and starts firing.
 * LateUpdate picks new waypoints while on land and turns toward the player while AttackPlayer is
 * set, and FireAnimationEvent applies the effects and player damage of each shot.
 */
using UnityEngine;

public class HunterAI : MonoBehaviour
{
    Animator anim;
    Refrences Data;
    /// <summary>
    /// Selects the waypoint set in Awake: 0 uses RunningPoints and 1 uses RunningPoints1, while any
    /// other value leaves wayPoints unassigned.
    /// </summary>
    public int path;
    public bool OnLand = false;
    int RandomNumber;
    public bool AttackPlayer;
    public Transform shootTransform;
    public Transform shellTransform;
    public GameObject MuzzleFlash;
    public GameObject shell;
    public GameObject EffectOnPlayer;
    NavMeshAgent agent;
    GameObject[] wayPoints;
    int lastRandomNumber;
    public bool isOnWater = false;
    public bool isOnLand = false;
    public GameObject waterEffect;

    Transform player;
    private EventHandler _eventHandler;

    // Use this for initialization
    void Awake()
    {
        Data = FindObjectOfType<Refrences>();
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        _eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();

        // The agent stays stopped and disabled until the first Water collision, so the hunter does
        // not follow a path before it reaches the water.
        agent.Stop();
        agent.enabled = false;
        waterEffect.SetActive(false);

        if (path == 0)
        {
            wayPoints = Data.RunningPoints;
        }
        else if (path == 1)
        {
            wayPoints = Data.RunningPoints1;
        }
        lastRandomNumber = ReturnRandomNumber(0, wayPoints.Length);
    }

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
    }

    void LateUpdate()
    {
        // RandomNumber is the index of the current waypoint, and coming within 2 units of it on
        // land triggers a new random choice.
        if (OnLand && Vector3.Distance(transform.position, wayPoints[RandomNumber].transform.position) < 2)
        {
            GenrateRandomPath();
        }

        if (AttackPlayer)
        {
            transform.LookAt(player.position);
        }
    }

    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Water"))
        {
            // Every water contact cancels firing and applies the swim speed and offset, but the
            // isOnWater guard below lets the start-up block run only once.
            anim.SetBool("Fire", false);
            AttackPlayer = false;
            agent.speed = 2.5f;
            agent.baseOffset = -0.3f;

            if (!isOnWater)
            {
                anim.SetBool("Swim", true);
                agent.enabled = true;
                agent.Resume();
                GenrateRandomPath();

                isOnWater = true;
                waterEffect.SetActive(true);
            }
        }

        if (collide.gameObject.CompareTag("Land"))
        {
            if (!isOnLand)
            {
                // Deactivates the child player detector, so its trigger stops toggling
                // AttackPlayer once the hunter is ashore.
                GetComponentInChildren<HunterPlayerDetector>().gameObject.SetActive(false);

                isOnLand = true;
                agent.speed = 1.5f;
                agent.baseOffset = -0.3f;
                anim.SetBool("Swim", false);
                anim.SetBool("Walk", true);
                // SwitchToFiring runs two seconds later and ends the walk by stopping the agent.
                Invoke("SwitchToFiring", 2);
                waterEffect.SetActive(false);
            }

            OnLand = true;
        }
    }

    void SwitchToFiring()
    {
        anim.SetBool("Walk", false);
        anim.SetBool("Fire", true);
        AttackPlayer = true;
        agent.Stop();
    }

    public void GenrateRandomPath()
    {
        // Keeps the previous index so AssignLastPath can return to it. The loop repeats until a
        // different index comes up, so wayPoints needs at least two entries. Random.Range with int
        // bounds excludes the upper bound, which gives 0 to Length-1.
        lastRandomNumber = RandomNumber;
        do
        {
            RandomNumber = ReturnRandomNumber(0, wayPoints.Length);
        }
        while (RandomNumber == lastRandomNumber);
        // The index still changes while the agent is disabled, and only the destination call is
        // skipped.
        if (agent.isActiveAndEnabled)
        {
            agent.SetDestination(wayPoints[RandomNumber].transform.position);
        }
    }

    public void AssignLastPath()
    {
        if (agent.isActiveAndEnabled)
        {
            agent.SetDestination(wayPoints[lastRandomNumber].transform.position);
        }
    }

    int ReturnRandomNumber(int min, int max)
    {
        return Random.Range(min, max);
    }

    //Called by animation events.
    public void FireAnimationEvent()
    {
        // Each shot plays the shotgun sound, spawns the flash and the shell at their transforms,
        // lowers the HUD health bar and spawns an effect at the player's position.
        SoundManager.Instance.playHumanSound(Constants.ShotGunFireSound);
        Instantiate(MuzzleFlash, shootTransform.position, Quaternion.identity);
        Instantiate(shell, shellTransform.position, Quaternion.identity);

        _eventHandler.DecreasePlayerHealthBar();

        Instantiate(EffectOnPlayer, player.transform.position, Quaternion.identity);

    }
}
