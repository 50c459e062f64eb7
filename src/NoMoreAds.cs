/*
 * Closing the no-more-ads panel destroys it by tag and returns to the game state GameManager
 * reports as previous.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoMoreAds : MonoBehaviour
{


	void Start ()
	{

	}

	public void OnCancelBtnClick ()
	{
		Close ();
	}
	
	public void Close ()
	{
		Destroy (GameObject.FindWithTag ("NoMoreAds"));
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
	}
}
