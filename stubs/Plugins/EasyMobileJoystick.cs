// Stand-in for Easy Mobile Joystick, the on-screen stick: Hold sets where it is held (the start's
// `stick` command, x and y in -1..1), and position reads zero while paused.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public bool pause;
	Vector2 held;

	public Vector2 position
	{
		get { return pause ? Vector2.zero : held; }
	}

	public void Hold(Vector2 value)
	{
		held = value;
	}
}
