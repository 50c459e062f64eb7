using UnityEngine;
using MKGlowSystem;


public class LevelOutofCoinsListener : MonoBehaviour {

	//	to close level UI
	public void OnCancelBtnClick()
	{

		Close ();

	}


	public void Close()
	{
		// Destroys the first object tagged LevelOutOfCoins, not necessarily this component's own
		// object.
		Destroy (GameObject.FindWithTag ("LevelOutOfCoins"));
		// Frees assets the destroyed pop-up left unreferenced.
		Resources.UnloadUnusedAssets (); 
//		play button click sound and then chnage state to previous state from which this
//		UI was called
		GameManager.Instance.ChangeState (GameManager.SoundState. BUTTONCLICKSOUND,GameManager.Instance.GetPreviousGameState());
	}

}
