/*
 * Moves a trigger volume that trails the player and watches for land. It follows the Player-tagged
 * object's x and z 4 units behind it and keeps its own height. Once land is entered, it lowers the
 * controller center while the player moves. While it stays on land with movement input, it
 * re-enables the Water1 collider after the timer runs out. PlayerCollisionController resets
 * TriggeredLand and timer on water contact.
 */
using UnityEngine;

//When characterController enters the ground and water plane
public class PlayerGroundSeaController : MonoBehaviour {
    private Transform Crocodile;
    public bool TriggeredLand = false;
    [ShowOnly]public float timer;
    private bool JustOnce;

    private CharacterController PlayerController;
    private Player1 PlayerObj;
    private MeshCollider Water1Collider;
	// Use this for initialization
	void Start () {
        timer = 1;
        Water1Collider = GameObject.FindWithTag("Water1").GetComponent<MeshCollider>();
        PlayerObj = FindObjectOfType<Player1>();
        Crocodile = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        PlayerController = Crocodile.GetComponent<CharacterController>();
        TriggeredLand = false;
    }
	
	// Update is called once per frame
    void Update() {
      
        // Subtracting forward × 4 keeps the volume 4 units behind the player along its facing
        // direction.
        transform.position = new Vector3(Crocodile.position.x , transform.position.y, Crocodile.position.z) - Crocodile.transform.forward * 4f;

        if (TriggeredLand)
        {
            // With t = deltaTime × 22 and a target only 0.01 lower, the center drops about 0.01
            // for each frame of forward/back input and stops once y falls to 0.51 or below.
            if (PlayerController.center.y > 0.51f)
            {
                if (PlayerObj.joystick.position.y > 0.2f || PlayerObj.joystick.position.y < -0.2f)
                {
                    PlayerController.center = Vector3.Lerp(PlayerController.center, new Vector3(0, PlayerController.center.y - 0.01f,0.2f), Time.deltaTime * 22f);
                }


            }
        }
	}

    void OnTriggerEnter(Collider collide)
    {
        if (collide.gameObject.CompareTag("Land"))
        {
            TriggeredLand = true;
        }
    }

    void OnTriggerStay(Collider collide)
    {
        if (collide.gameObject.CompareTag("Land"))
        {
            // Any stick or forward input beyond ±0.2 on either axis counts as moving; standing
            // still pauses the countdown.
            if (PlayerObj.y > 0.2f || PlayerObj.joystick.position.x > 0.2f || PlayerObj.y < -0.2f || PlayerObj.joystick.position.x < -0.2f)
            {
                if (!Water1Collider.enabled)
                {
                    // From timer = 1, about one second of movement on land re-enables Water1. The
                    // timer then goes back to 1, or to 3 if water contact reset it.
                    timer -= Time.deltaTime;
                    if (timer < 0)
                    {
                        timer = 1;
                        Water1Collider.enabled = true;
                    }
                }
            }
        }
  
    }
}
