using UnityEngine;

/// <summary>
/// The crocodile's controller: the joystick turns it and drives it forward at the speed of the
/// active mode (walk, run or swim), and that mode's animator bool is set while it moves. The run
/// sound starts when it starts running.
/// </summary>
public class Player1 : MonoBehaviour
{
	public EasyMobileJoystick joystick;
	public Transform jaw;
	public float walkSpeed = 3f;
	public float runSpeed = 6f;
	public float swimSpeed = 4f;
	public float turnSpeed = 90f;

	[ShowOnly] public float y;
	[ShowOnly] public bool isWalking;
	[ShowOnly] public bool isRunning;
	[ShowOnly] public bool isSwimming;

	private CharacterController controller;
	private Animator anim;

	void Start()
	{
		joystick = GameObject.FindWithTag(Tags.joystick).GetComponent<EasyMobileJoystick>();
		controller = GetComponent<CharacterController>();
		anim = GetComponent<Animator>();
	}

	void Update()
	{
		y = joystick.position.y;
		bool moving = y != 0f;
		anim.SetBool("Walk", moving && isWalking);
		if (moving && isRunning && !anim.GetBool("Run"))
		{
			SoundManager.Instance.playRunSound();
		}
		anim.SetBool("Run", moving && isRunning);
		anim.SetBool("Swim", moving && isSwimming);
		if (isWalking || isRunning || isSwimming)
		{
			float speed = isRunning ? runSpeed : isSwimming ? swimSpeed : walkSpeed;
			transform.Rotate(0f, joystick.position.x * turnSpeed * Time.deltaTime, 0f);
			controller.Move(transform.forward * y * speed * Time.deltaTime);
		}
	}

	public void WalkActive()
	{
		SetMode(true, false, false);
	}

	public void RunActive()
	{
		SetMode(false, true, false);
	}

	public void SwimActive()
	{
		SetMode(false, false, true);
	}

	private void SetMode(bool walk, bool run, bool swim)
	{
		isWalking = walk;
		isRunning = run;
		isSwimming = swim;
	}
}
