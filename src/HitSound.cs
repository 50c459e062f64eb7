/*
 * Tells the shared GameManager to enter its hit-sound state when a Player-tagged object collides
 * with this one.
 */
using UnityEngine;

public class HitSound : MonoBehaviour
{
	private void OnCollisionEnter(Collision collide)
	{
		if (collide.gameObject.CompareTag("Player"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
		}
	}
}
