/*
 * Static maths helpers for rotation differences, value remapping and smooth turning toward a
 * target.
 */
using UnityEngine;

public class UtilityFunctions : MonoBehaviour {
	
	public static Vector3 eulerAnglesBetween(Quaternion from, Quaternion to)
	{
		// Euler components lie between 0 and 360, so each difference is wrapped into -180 to 180:
		// going from y 350 to y 10 gives -340, which becomes 20.
		Vector3 delta = to.eulerAngles - from.eulerAngles;
		
		if (delta.x > 180f) delta.x -= 360f;
		else if (delta.x < -180f) delta.x += 360f;
		
		if (delta.y > 180f) delta.y -= 360f;
		else if (delta.y < -180f) delta.y += 360f;
		
		if (delta.z > 180f) delta.z -= 360f;
		else if (delta.z < -180f) delta.z += 360f;
		
		return delta;
	}

    public static float scale(float OldMin, float OldMax, float NewMin, float NewMax, float OldValue)
    {
        float OldRange = (OldMax - OldMin);
        float NewRange = (NewMax - NewMin);
        // Linear remap: scale(0, 10, 0, 100, 5) gives 50. Values outside the old range
        // extrapolate, and equal OldMin and OldMax divide by zero.
        float NewValue = (((OldValue - OldMin) * NewRange) / OldRange) + NewMin;

        return (NewValue);
    }

    public static void lookAtTarget(Transform obj, Transform target, float rotateSpeed)
    {
        Quaternion targetRotation = Quaternion.LookRotation(target.position - obj.position);
        // Drops roll but keeps pitch; the Slerp factor is deltaTime times rotateSpeed, so each
        // frame turns the object part of the way.
        targetRotation = Quaternion.Euler(targetRotation.eulerAngles.x, targetRotation.eulerAngles.y, 0);

        obj.rotation = Quaternion.Slerp(obj.rotation, targetRotation, Time.deltaTime * rotateSpeed);
    }

    public static void lookAtTargetHorizontal(Transform obj, Transform target, float rotateSpeed)
    {
        Quaternion targetRotation = Quaternion.LookRotation(target.position - obj.position);
        // Keeps only yaw, so the object turns about its vertical axis and never tilts.
        targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, 0);

        obj.rotation = Quaternion.Slerp(obj.rotation, targetRotation, Time.deltaTime * rotateSpeed);
    }
}
