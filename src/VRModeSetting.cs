/*
 * Adapts a UI canvas in Awake to VR or flat play. With VR on, the canvas becomes a small
 * world-space object placed according to its tag, name or EventHandler component, and its
 * GraphicRaycaster is removed. With VR off, its EventTrigger components and the
 * GvrBasePointerRaycaster are removed instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VRModeSetting : MonoBehaviour {

	public Transform VrCamera;

	public Vector3 Scale = new Vector3(0.003f, 0.003f, 0.003f);

	public float forwardAddition = -2;
	public float upAddition = 2.5f;
	private EventTrigger[] _eventTriggers;

	public GameObject map;
	public GameObject pauseBtn;


	void Awake() {

		if (SingeltonBase<GameManager>.Instance.isVREnabled)
		{
			VrCamera = Camera.main.transform;

			GetComponent<Canvas>().sortingOrder = 0;
			GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (gameObject.CompareTag("FeedPlayer") || gameObject.name.Equals("MissionObjectivePopUp(Clone)"))
            {
                transform.parent = GameObject.Find("EmptyBody").transform;

                transform.rotation = VrCamera.rotation;

            }

			if(gameObject.GetComponent<EventHandler>())
			{
				transform.parent = Camera.main.transform.GetChild(0).transform;
				
				transform.rotation = VrCamera.rotation;
				
				transform.localPosition = new Vector3(-1.120971f,0.6529999f,2.02f);
				map.SetActive(false);
				pauseBtn.SetActive(false);
			}


			// The parent was set to EmptyBody above, so this localPosition is relative to it.
			if(gameObject.name.Equals("MissionObjectivePopUp(Clone)"))
			{
				transform.localPosition = new Vector3(-0.1300049f, -0.07f, -4.13f);
			}

			if(gameObject.CompareTag(Tags.LevelComplete))
			{
				Transform playerPosition = GameObject.FindWithTag(Tags.player).GetComponent<Transform>();
				// With the default values the panel sits 2 units behind the player and 2.5 above;
				// a player at the origin facing +z puts it at (0, 2.5, -2).
				transform.position = playerPosition.position + playerPosition.forward * forwardAddition + playerPosition.up * upAddition;
				transform.rotation = playerPosition.rotation;
			}

			Destroy(gameObject.GetComponent<GraphicRaycaster>());

			// Applied last, after any change of parent above, and in local space.
			transform.localScale = Scale;
			
		}
		else
		{
			_eventTriggers = transform.GetComponentsInChildren<EventTrigger>();
			foreach(EventTrigger eventTrigger in _eventTriggers)
			{
				Destroy(eventTrigger);
			}
			Destroy(gameObject.GetComponent<GvrBasePointerRaycaster>());
		}
	}
}
