/*
 * Moves a ball toward one of two points; AssignPoint toggles the target and Update steps toward it
 * while movement is true.
 */
using UnityEngine;

public class BeachBall : MonoBehaviour {
    public bool movement;

    public Transform point1;
    public Transform point2;
    [ShowOnly]public   Transform targetTransform;
    bool changePoint = false;
	
    void Start () {
        movement = true;
        AssignPoint();
    }

	void Update () {
        if (movement)
        {
            // At 25 units per second a target 5 units away is reached in 0.2 s, without
            // overshooting.
            transform.position = Vector3.MoveTowards(transform.position, targetTransform.position,  Time.deltaTime * 25);
        }
    }

    public void AssignPoint()
    {
        changePoint = !changePoint;
        if (changePoint)
        {
            targetTransform = point2;
        }
        else
        {
            targetTransform = point1;
        }
      
    }
}
