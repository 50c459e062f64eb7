/*
 * Steers an AI racer's NavMeshAgent toward a target. Awake checks the scene name. In the menu
 * scenes the racer follows at once at speed 6; elsewhere it waits 4 seconds, starts at speed 3 and
 * rerolls its speed every 10 seconds based on the level. Each frame it sets the agent's base
 * offset for land or water. While following, it moves toward Target, or claims a free Enemy or
 * Animal when Target is gone. Land and Water trigger contacts track the terrain and switch between
 * the Run and Swim animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class Competitor : MonoBehaviour
{
    public float RunSpeed;
    private UnityEngine.NavMeshAgent _agent;
    public Transform Target;

    private Animator _anim;
    /// <summary>
    /// Gates steering in Update; BiteAndEat clears it and setStartFollow sets it again.
    /// </summary>
    private bool StartFollow;
    public GameObject jaw;

    /// <summary>
    /// Set by Land and Water trigger contacts: entering one terrain clears the other flag, while
    /// leaving a terrain clears only its own flag.
    /// </summary>
    private bool onLand;
    private bool onWater;

	[ShowOnly]
	public bool isMenuScenes;
    
    void Awake()
    {
        _agent = GetComponent<UnityEngine.NavMeshAgent>();
        _anim = GetComponent<Animator>();

        DecideScene();
        if (isMenuScenes)
        {
            setStartFollow();
            _agent.speed = 6;
        }
        else
        {
            // Outside the menu scenes, following starts after 4 seconds and speed is rerolled
            // every 10 seconds from the 10-second mark.
            Invoke("setStartFollow", 4f);
            InvokeRepeating("RandomSpeed", 10f, 10f);
        }
    }
    void SetAnimation(string anim)
    {
        // Clears every animation bool first, so only the requested one stays true.
        ResetAll();
        _anim.SetBool(anim, true);
    }

    void ResetAll()
    {
        _anim.SetBool("Swim", false);
        _anim.SetBool("Death", false);
        _anim.SetBool("BiteHigh", false);
        _anim.SetBool("BiteLow", false);
        _anim.SetBool("GetHit", false);
        _anim.SetBool("Walk", false);
        _anim.SetBool("Run", false);
        _anim.SetBool("Bite", false);
    }

    void setStartFollow()
    {
        // Menu racers keep speed 6; elsewhere each restart, including the one after BiteAndEat,
        // resets speed to 3 until the next reroll.
        if (!isMenuScenes)
        {
            _agent.speed = 3;
        }
       
        DecideAnimation();
        StartFollow = true;
    }

    void RandomSpeed()
    {
        // Integer Random.Range excludes its max: levels 0 to 3 get 2 to 4, levels 4 to 10 get 2 to
        // 6, and higher levels get 2 to 9.
        if (UserPrefs.currentLevel <= 3)
        {
            _agent.speed = Random.Range(2, 5);
        }
        else if (UserPrefs.currentLevel > 3 && UserPrefs.currentLevel <= 10)
        {
            _agent.speed = Random.Range(2, 7);
        }
        else
        {
            _agent.speed = Random.Range(2, 10);
        }
    }

    void DecideScene()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("MenuScene") || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Plugins"))
        {
            isMenuScenes = true;

        }
        else
        {
            isMenuScenes = false;
        }
    }

    // Update is called once per frame
    void Update()
    { 
        // Water lowers the agent further; if neither flag is set, the last offset stays.
        if (onLand)
        {
            _agent.baseOffset = -0.08f;
        }
        if (onWater)
        {
            _agent.baseOffset = -0.69f;
        }
        if (StartFollow)
        {
            FollowTarget();
        }
    }
  
    #region METHODS_FOLLOWTARGET
    public void BiteAndEat()
    {
        StartFollow = false;
        // Following resumes after 3 seconds through setStartFollow.
        Invoke("setStartFollow", 3f);
    }

    void FindTarget()
    {
        ResetAll();
        // Takes the first Enemy or Animal within 60 units in the order the overlap returns them,
        // not the nearest one.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 60);
        foreach (Collider col in hitColliders)
        {
            if (col.gameObject.CompareTag("Enemy") || col.gameObject.CompareTag("Animal"))
            {
                Target = col.transform;
                return;
            }
        }
        
    }
    public void ChangeTarget(Transform enemy)
    {
        Target = enemy;
    }
    void FollowTarget()
    {
        if (Target != null)
        {
            // Within 3 units the agent keeps its last destination instead of re-pathing.
            if (Vector3.Distance(transform.position, Target.position) > 3)
            {
				if (_agent.enabled) {
					_agent.SetDestination (Target.position);
				}
            }
        }
		else {
			// A null or destroyed Target causes a new search every frame until one is found.
			FindNewTarget ();
		}
    }

    WanderingAI _wanderingAI;
    GameObject[] enemies;

    void FindNewTarget()
    {
        
        if (Constants.currentLevelType.Equals(Constants.LevelType.HUMAN_KILLING))
        {
            enemies = GameObject.FindGameObjectsWithTag("Enemy");
        }
        else
        {
            enemies = GameObject.FindGameObjectsWithTag("Animal");
        }

        foreach (var go in enemies)                // go is now referencing a GameObject
        {
            _wanderingAI = go.GetComponent<WanderingAI>();
            if (_wanderingAI && !_wanderingAI.isOccupied)
            {
                Target = go.transform;
                // Marking the target occupied makes other competitors skip it; only objects that
                // have a WanderingAI can be claimed.
                _wanderingAI.isOccupied = true;
                break;
            }
        }
    }

    #endregion

    #region ANIMATION_EVENTS
    void FootPrintsRear()
    {
    }
    void FootPrintsFront()
    {
    }


    void JawPositionAnimationEvent()
    {
    }
    void OnTriggerStay(Collider other)
    {
    }
    #endregion 

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Land"))
        {
            onLand = false;
        }
        if (other.gameObject.CompareTag("Water"))
        {
            onWater = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Land"))
        {
            onLand = true;
            onWater = false;
            // When not following, the animation is chosen later by DecideAnimation once following
            // restarts.
            if (StartFollow)
            {
                SetAnimation("Run");
            }
        }
        if (other.gameObject.CompareTag("Water"))
        {
            onWater = true;
            onLand = false;
            if (StartFollow)
            {
                SetAnimation("Swim");
            }
        }
    }

    public void DecideAnimation()
    {
        // On neither terrain, no animation bool is set.
        if (onLand)
        {
            SetAnimation("Run");
        }
        else if (onWater)
        {
            SetAnimation("Swim");
        }
    }
}
