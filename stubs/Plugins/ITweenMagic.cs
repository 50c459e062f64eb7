// Stand-in for ITweenMagic, a UI tween component: PlayForwardUIMovement slides its RectTransform's
// anchoredPosition from where it starts to endPosition over a short time, PlayReverseUIMovement back.
using System.Collections;
using UnityEngine;

public class ITweenMagic : MonoBehaviour
{
	public Vector2 endPosition;
	public float time = 0.3f;
	Vector2 startPosition;

	void Awake()
	{
		startPosition = GetComponent<RectTransform>().anchoredPosition;
	}

	public void PlayForwardUIMovement()
	{
		Slide(endPosition);
	}

	public void PlayReverseUIMovement()
	{
		Slide(startPosition);
	}

	void Slide(Vector2 target)
	{
		StopAllCoroutines();
		StartCoroutine(Move(target));
	}

	IEnumerator Move(Vector2 target)
	{
		RectTransform rect = GetComponent<RectTransform>();
		Vector2 from = rect.anchoredPosition;
		for (float t = 0f; t < time; t += Time.deltaTime)
		{
			rect.anchoredPosition = Vector2.Lerp(from, target, t / time);
			yield return null;
		}
		rect.anchoredPosition = target;
	}
}
