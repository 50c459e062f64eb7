/*
 * Runs the parent Animator only while this object's renderer is visible, so animation stops off
 * screen.
 */
using UnityEngine;

public class RendererScript : MonoBehaviour {

	private Animator _animator;
	// Use this for initialization
	void Awake () {
		_animator = GetComponentInParent<Animator>();
	}
	
	void OnBecameVisible()
	{
		_animator.enabled = true;
	}

	void OnBecameInvisible()
	{
		_animator.enabled = false;
	}
}
