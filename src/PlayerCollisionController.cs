/*
 * Switches the player between land and water handling by reacting to collider hits. Land, Water
 * and Water1 hits set the OnWater and GoDown flags, the movement mode and the splash effects.
 * Update eases the CharacterController center toward the inspector's land or water value. Water1
 * hits disable the Water1 collider, and PlayerGroundSeaController re-enables it later. Water hits
 * reset that controller's land flag and timer.
 */
using UnityEngine;

public class PlayerCollisionController : MonoBehaviour {
    private bool justOnce = false;
    private bool justOnce2 = false;
    private bool GoDown = false;
    private float timerForLand;
    /// <summary>
    /// The Player1 component's y field is read here as the forward/back input; values beyond ±0.2
    /// count as moving.
    /// </summary>
    private Player1 PlayerObj;
    private CharacterController PlayerController;
    private PlayerGroundSeaController BeachObject;
    private GameObject watereffect;

    private MeshCollider Water1; // used for Character Controller Height

    [SerializeField]
    private ParticleSystem frontLeft;
    [SerializeField]
    private ParticleSystem frontRight;
    [SerializeField]
    private ParticleSystem rearRight;
    [SerializeField]
    private ParticleSystem rearLeft;

    [ShowOnly]public bool isRun;
    [ShowOnly]public bool boatHit;
    [ShowOnly]public bool OnWater;
    public GameObject WaterSplashForIdle;
    [Header("Change These Values Carefully")]
    public Vector3 LandValueForCharacterController;
    public Vector3 WaterValueForCharacterController;
    private bool OneTimeOnly;
   
    void Start() {
        timerForLand = 3;
        PlayerObj = GetComponent<Player1>();
        PlayerController = GetComponent<CharacterController>();
        BeachObject = FindObjectOfType<PlayerGroundSeaController>();
        watereffect = GameObject.Find("Water Fountain Mod").gameObject;
        watereffect.SetActive(false);
        Water1 = GameObject.FindWithTag("Water1").GetComponent<MeshCollider>();
    }



    void Update() {

        // Off water while moving, timerForLand counts down and is set back to 2 each time it
        // passes below zero.
        if (!OnWater) {
            if (PlayerObj.y > 0.2f || PlayerObj.y < -0.2f)
            {
                timerForLand -= Time.deltaTime;
                if (timerForLand < 0)
                {
                    timerForLand = 2f;
                }
            }
        } 
        // Each Lerp with t = deltaTime × 4 closes about 4 × deltaTime of the remaining gap, which
        // is roughly 7% per frame at 60 fps.
        if (GoDown && PlayerObj.y > 0.2f)
        {
            if (!boatHit)
            {
                PlayerController.center = Vector3.Lerp(PlayerController.center, WaterValueForCharacterController, Time.deltaTime * 4f);
            }
         
        }
        // While the Water1 collider is enabled, the player is treated as on land: GoDown is
        // cleared and the center eases toward the land value.
        if (Water1.enabled && !boatHit)
        {
            GoDown = false;
            PlayerController.center = Vector3.Lerp(PlayerController.center, LandValueForCharacterController, Time.deltaTime * 4f);
        }


        if (OnWater && !boatHit)
        {
            PlayerController.center = Vector3.Lerp(PlayerController.center, WaterValueForCharacterController, Time.deltaTime * 4f);
        }
        // This runs last in Update, so a boat hit always overrides the eased center with a fixed
        // (0, 0.9, 0.2).
        if (boatHit) {
            PlayerController.center = new Vector3(0, 0.9f, 0.2f);
        }
    }



    void OnControllerColliderHit(ControllerColliderHit collide)
    {
        if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY){
            if(collide.gameObject.CompareTag("Land"))
            {
                // On these levels the first land contact snaps the center straight to the land
                // value. OneTimeOnly blocks any later snap, and any water contact sets it first.
                if (UserPrefs.currentLevel == 0 ||
                UserPrefs.currentLevel == 1 ||
                UserPrefs.currentLevel == 2 ||
                UserPrefs.currentLevel == 3 ||
                UserPrefs.currentLevel == 4 ||
                UserPrefs.currentLevel == 5 ||
                UserPrefs.currentLevel == 21 ||
                UserPrefs.currentLevel == 22 ||
                UserPrefs.currentLevel == 23)
                {
                    if (!OneTimeOnly)
                    {
                        OneTimeOnly = true;
                        PlayerController.center = LandValueForCharacterController;
                    }
                }
                OnWater = false;
                justOnce = false;
                if (isRun)
                {
                    PlayerObj.RunActive();
                }
                else
                {
                    PlayerObj.WalkActive();
                }
                if (watereffect.activeSelf)
                {
                    watereffect.SetActive(false);
                }
                if (WaterSplashForIdle.activeSelf)
                {
                    WaterSplashForIdle.SetActive(false);
                }
            }

            if (collide.gameObject.CompareTag("Water"))
            {
                // Setting OneTimeOnly here means a level that starts in water never gets the land
                // snap.
                OneTimeOnly = true;
                OnWater = true;
                GoDown = false;
                PlayerObj.SwimActive();
                // Resetting PlayerGroundSeaController's flag and timer means it next waits 3
                // seconds, not 1, before it re-enables Water1.
                BeachObject.TriggeredLand = false;
                BeachObject.timer = 3;
                if (!justOnce)
                {
                    justOnce = true;
                }
                // The fountain effect shows only while there is forward/back input; at exactly
                // zero input it is turned off.
                if (PlayerObj.y != 0 && !watereffect.activeSelf)
                {
                    watereffect.SetActive(true);
                }
                else if (PlayerObj.y == 0 && watereffect.activeSelf)
                {
                    watereffect.SetActive(false);
                }
                if (!WaterSplashForIdle.activeSelf)
                {
                    WaterSplashForIdle.SetActive(true);
                }
            }

            // The !GoDown check limits this to once until GoDown is cleared, so the swim sound
            // does not repeat on every hit frame.
            if (collide.gameObject.CompareTag("Water1") && !GoDown)
            {    
                GoDown = true;
                justOnce = false;
                // Disabling Water1 lets the controller sink through it; Update then stops forcing
                // the land center, because that branch needs Water1 enabled.
                Water1.enabled = false;
                SingeltonBase<SoundManager>.Instance.playSwimSound();
            }
        }
    }

    public void FootPrintsFront()
    {
        if (OnWater)
        {
            return;
        }
        // ParticleSystem startRotation is in radians, so the yaw is converted to align the prints
        // with the player's heading.
        frontRight.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
        // Stop followed by Play restarts the emission, so each call leaves a fresh print even if
        // the previous one is still playing.
        frontRight.Stop();
        frontRight.Play();
        frontLeft.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
        frontLeft.Stop();
        frontLeft.Play();
    }

    //for foot prints 
    public void FootPrintsRear()
    {
        if (OnWater)
        {
            return;
        }
        rearLeft.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
        rearLeft.Stop();
        rearLeft.Play();
        rearRight.startRotation = transform.eulerAngles.y * Mathf.Deg2Rad;
        rearRight.Stop();
        rearRight.Play();
    }
}
