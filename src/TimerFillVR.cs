/*
 * Gaze timer for VR. With VR off, the object deactivates itself in Awake. While the pointer rests
 * on it, its Image fill grows each frame and the object destroys itself at 0.9; when the pointer
 * leaves, the fill goes back to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerFillVR : MonoBehaviour {

    [ShowOnly]
    public bool fill;

    private Image _image;
	// Use this for initialization
	void Awake () {
		if(!SingeltonBase <GameManager>.Instance.isVREnabled)
		{
			gameObject.SetActive(false);
		}
		else
		{

		}

		
	}

	void Start () {
		_image = GetComponent<Image>();

		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Gameplay:Loading");

    }
	
	// Update is called once per frame
	void Update () {
        if (fill)
        {
            // Starting from 0, the fill reaches 0.9 after about 18 frames, so the delay depends on
            // the frame rate.
            _image.fillAmount += 0.05f;
        }
        if (fill && _image.fillAmount >= 0.9f)
        {
            Destroy(gameObject);
        }
        else if (!fill)
        {
            _image.fillAmount = 0.0f;
        }
    }

    public void OnPointerEnter()
    {
        fill = true;
    }

    public void OnPointerExit()
    {
        fill = false;
    }
}
