// Stand-in for iTween, the tweening library: MoveTo slides an object to a point over a time,
// frame by frame, on an iTween component it adds; a new MoveTo on the object replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
		{
			tween = target.AddComponent<iTween>();
		}
		tween.StopAllCoroutines();
		tween.StartCoroutine(tween.Move(position, time));
	}

	IEnumerator Move(Vector3 position, float time)
	{
		Vector3 from = transform.position;
		for (float t = 0f; t < time; t += Time.deltaTime)
		{
			transform.position = Vector3.Lerp(from, position, t / time);
			yield return null;
		}
		transform.position = position;
	}
}
