// Stand-in for the Google VR SDK: GvrViewer, the VR viewer device, whose back button is the Escape
// key, and GvrBasePointerRaycaster, the gaze pointer's raycaster component.
using UnityEngine;

public class GvrViewer
{
	public static readonly GvrViewer Instance = new GvrViewer();

	public bool BackButtonPressed
	{
		get { return Input.GetKeyDown(KeyCode.Escape); }
	}
}

public class GvrBasePointerRaycaster : MonoBehaviour
{
}
