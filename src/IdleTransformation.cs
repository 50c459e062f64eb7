/*
 * Moves the object up and down with iTween from the moment it wakes. Each move covers 5 units over
 * 5 seconds, and a move the other way is scheduled 2.9 seconds later. Each new target is measured
 * from where the object is at that moment, not from where the previous tween would have ended.
 */
using UnityEngine;

public class IdleTransformation : MonoBehaviour
{
	private void Awake()
	{
		this.objectTransform = base.transform;
		this.verticalDisplacement = 5f;
		this.displacementTime = 5f;
		this.isActive = false;
		this.moveDown();
	}

	private void moveDown()
	{
		iTween.MoveTo(base.gameObject, new Vector3(this.objectTransform.position.x, this.objectTransform.position.y - this.verticalDisplacement, this.objectTransform.position.z), this.displacementTime);
		base.Invoke("moveUP", 2.9f);
	}

	private void moveUP()
	{
		iTween.MoveTo(base.gameObject, new Vector3(this.objectTransform.position.x, this.objectTransform.position.y + this.verticalDisplacement, this.objectTransform.position.z), this.displacementTime);
		base.Invoke("moveDown", 2.9f);
	}

	private void OnTriggerEnter(Collider obj)
	{
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag("PlayerDetectionSphere"))
		{
			// CancelInvoke drops every pending Invoke on this component, which ends the
			// moveDown/moveUP chain.
			base.CancelInvoke();
		}
	}

	private Transform objectTransform;

	private float verticalDisplacement;

	private float displacementTime;

	private bool isActive;
}
