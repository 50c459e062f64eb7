/*
 * Each frame, copies the menu manager's async load progress into the image fill and a whole-number
 * percentage label. Awake first shows an empty bar and "0%".
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuProgressBar : MonoBehaviour {

	private Image _image;
	public Text percentageText;

	private float progressNoramlized;
	private int progress;

	void Awake () {
		_image = GetComponent<Image> ();
		_image.fillAmount = 0;
		percentageText.text = "0%";
	}

	void Update () {
		progressNoramlized = SingeltonBase<MenuManager>.Instance.async.progress;

		_image.fillAmount = progressNoramlized;
		// The int cast truncates rather than rounds, so a progress of 0.876 displays as 87%.
		progress = ((int)(progressNoramlized * 100f));

		percentageText.text = progress + "%";
	}
}
