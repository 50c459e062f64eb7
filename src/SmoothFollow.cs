/*
 * Chase camera for a target. Update eases the shared static height toward CameraRotation.y and
 * clamps it between localHeight / minFactor and localHeight. Outside the LEVELCOMPLETE, RATEUS and
 * CRASHED states, it then resets height, localHeight and distance to this instance's values.
 * LateUpdate eases the camera's yaw, pitch and roll toward the target's, places the camera
 * distance units behind the target along that rotation, and looks at the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    private int lerpSpeed = 8;
    public Transform target;
    public float myHeight = 8.5f;
    public static float distance;
    public static float height;
    public static float localHeight;
    public float myDistance = 0.4f;
    private bool checkJoyStick;

    public float rotationDamping = 3;

    public static int minFactor = 10;

    private string playerName;

    void Awake()
    {
        checkJoyStick = true;
    }

    // Use this for initialization
    void Start()
    {
        // Replaces the inspector defaults and publishes them through Variables for other code.
        myHeight = 9.5f;
        myDistance = 8.9f;
        height = myHeight;
        localHeight = height;
        Variables.cameraDistance = myDistance;
        Variables.cameraHeight = myHeight;
    }

    // Update is called once per frame
    void Update()
    {
        if (!target)
            return;


        // With localHeight 9.5 and minFactor 10, the floor is 0.95; any CameraRotation.y at or
        // below it is raised to 9.5 / 9, about 1.06.
        if (CameraRotation.y <= localHeight / minFactor)
        {
            CameraRotation.y = localHeight / (minFactor - 1);
        }
        // Moves a fraction of the gap each frame, 8 times deltaTime, so height eases rather than
        // jumps.
        height = Mathf.Lerp(height, CameraRotation.y, Time.deltaTime * lerpSpeed);


        if (height < localHeight / minFactor)
        {
            height = localHeight / minFactor;
        }
        if (height > localHeight)
        {
            height = localHeight;
        }
        // In these three states the eased height is kept; in every other state it snaps back to
        // the fixed values.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE ||
            SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.RATEUS ||
            SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CRASHED)
        {

        }
        else
        {
            height = myHeight;
            localHeight = height;
            distance = myDistance;
        }
    }

    /// <summary>
    /// Runs after Update, so it uses the target's pose for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y; float currentRotationAngle = transform.eulerAngles.y;

        float myRot = target.eulerAngles.x;
        float currRot = transform.eulerAngles.x;

        float myRoll = target.eulerAngles.z;
        float currRoll = transform.eulerAngles.z;


        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currRot = Mathf.LerpAngle(currRot, myRot, rotationDamping * Time.deltaTime);
        currRoll = Mathf.LerpAngle(currRoll, myRoll, rotationDamping * Time.deltaTime);


        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(currRot, currentRotationAngle, currRoll);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Because pitch is part of the rotation, the offset also moves the camera vertically; with
        // distance 8.9 and a level target, the camera sits 8.9 units straight behind it.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Always look at the target
        transform.LookAt(target);
    }
}
