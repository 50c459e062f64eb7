/*
 * Runs the prompt asking whether to rate the game. Yes instantiates the LevelRateUs menu from
 * Resources; No records the game as rated, saves and returns to level complete. Either way the
 * prompt destroys itself. In VR mode Awake turns the canvas into a world-space panel in front of
 * the main camera.
 */
using UnityEngine;

public class RateUsConfirmationListener : MonoBehaviour
{
	public Transform VrCamera;

	void Awake ()
	{
		if (SingeltonBase<GameManager>.Instance.isVREnabled) {
			VrCamera = Camera.main.transform;
			Destroy (GetComponent<UnityEngine.UI.GraphicRaycaster> ());

			this.GetComponent<Canvas>().sortingOrder=0;
			GetComponent<Canvas> ().renderMode = RenderMode.WorldSpace;

			// Places the canvas two units ahead of the camera and slightly below its centre,
			// scaled to 0.003 so canvas pixels become small world units.
			transform.position = VrCamera.transform.position + VrCamera.transform.forward * 2.0f + VrCamera.transform.up * -0.005f;
			transform.localScale = new Vector3 (0.003f, 0.003f, 0.003f);
			transform.rotation = this.VrCamera.rotation;
		} else {
			// Without VR, the pointer raycaster is removed and the GraphicRaycaster stays for
			// input.
			Destroy (GetComponent<GvrBasePointerRaycaster> ());
		}
		// In the scene with build index 1, the prompt removes itself at once.
		if (Application.loadedLevel == 1) {
			DestroyImmediate(this.gameObject);
		}
	}

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	public void onBtnYes ()
	{
		Instantiate (Resources.Load ("uGUIMenus/LevelRateUs"));
		Destroy (gameObject);
	}

	public void onBtnNo ()
	{
		UserPrefs.isRatesUS = true;
		UserPrefs.Save ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		Destroy (gameObject);
	}
}
