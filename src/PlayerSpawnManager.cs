/*
 * Sets up the level scene on Awake. It shows either the VR or the simple object set, loads the
 * player prefab from Resources, and places it by the current level. It then either parents the
 * main camera to EmptyBody for VR or lets SmoothFollow track it. ModeData and the camera lookup
 * must both come before InitiatePlayer, which uses the mode flag and _smoothFollow.
 */
using UnityEngine;

public class PlayerSpawnManager : MonoBehaviour {

    public Transform[] CrocodilePositionPerLevel;
    public static Vector3 playerPosition;
    public static Vector3 playerRotation;
    public Transform SimpleHumansParent;
    public Transform SwimHumanParent;
    public Transform JetSkiParent;
    public Transform AnimalsParent;
    private GameObject player;
    private string playerName;
    private SmoothFollow _smoothFollow;
    public GameObject[] VRModeData;
    public GameObject[] SimpleModeData;

    void Awake()
    {
        // The two sets are switched to opposite states, so only one of them is active.
        ModeData();
        _smoothFollow = Camera.main.GetComponent<SmoothFollow>();
        InitiatePlayer();
    }

    void ModeData()
    {
        if (SingeltonBase<GameManager>.Instance.isVREnabled)
        {
            EnableData(SimpleModeData, false);
            EnableData(VRModeData, true);
        }
        else
        {
            EnableData(SimpleModeData, true);
            EnableData(VRModeData, false);
        }
    }

    void EnableData(GameObject[] allGameObjects, bool value)
    {
        foreach (GameObject obj in allGameObjects)
        {
            obj.SetActive(value);
        }
    }

    void InitiatePlayer()
    {
        playerName = "Player/PlayerCrocodile";
        // Resources.Load returns null for an unknown path, and the cast and placement that follow
        // would then throw.
        player = (GameObject)Instantiate(Resources.Load(playerName));
        AssignPlayerPoistion();
        if (SingeltonBase<GameManager>.Instance.isVREnabled)
        {
            _smoothFollow.enabled = false;
            // In VR, the camera is fixed to EmptyBody at a set local offset and tilt and moves
            // with it, so SmoothFollow is turned off. GameObject.Find returns only active objects,
            // so EmptyBody must exist and be active at this point.
            _smoothFollow.gameObject.transform.parent = GameObject.Find("EmptyBody").transform;
            _smoothFollow.gameObject.transform.localPosition = new Vector3(-0.13f, 0.33f, -5.39f);
            _smoothFollow.gameObject.transform.localEulerAngles = new Vector3(33.5f, 0, 0);
        }
        else
        {
            _smoothFollow.enabled = true;
            _smoothFollow.target = GameObject.Find("EmptyBody").transform;
        }
    }

    void AssignPlayerPoistion()
    {
        // Only x and z come from the level spawn point; the prefab keeps its own height. Only yaw
        // is copied from the spawn rotation. CrocodilePositionPerLevel needs an entry at every
        // currentLevel index.
        player.transform.position = new Vector3(CrocodilePositionPerLevel[UserPrefs.currentLevel].position.x, player.transform.position.y, CrocodilePositionPerLevel[UserPrefs.currentLevel].position.z);
        player.transform.rotation = Quaternion.Euler(player.transform.eulerAngles.x, CrocodilePositionPerLevel[UserPrefs.currentLevel].eulerAngles.y, player.transform.eulerAngles.z);
    }
}
