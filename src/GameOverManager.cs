/*
 * Ends a level once, as either a completion or a failure. The public entry point stops the player,
 * halves the time scale and schedules a flag for two scaled seconds later. When the flag fires,
 * time goes back to normal, and the next Update reads the recorded state and passes it to
 * GameManager with the matching sound. A completion is sent to the rate-us state instead once
 * rateCount reaches 3.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour {

	private GameObject player;

	private float rotate;

	private Animator anim;

	private bool isLevelCompletion;

	public LevelState state;

	/// <summary>
	/// Set by both entry points and never cleared here, so each instance ends its level at most
	/// once.
	/// </summary>
	private bool levelEnded;

	private int rotationAngle = 250;

	public enum LevelState
	{
		LEVELCOMPLETE,
		LEVELFAIL
	}

	/// <summary>
	/// Requires an object tagged Player that carries an Animator.
	/// </summary>
	void Start()
	{
		player = GameObject.FindWithTag ("Player");
		anim = player.GetComponent<Animator> ();
	}

	void Update()
	{
		// The flag is cleared at once, so the outcome is dispatched in one frame only.
		if (isLevelCompletion) 
		{
			isLevelCompletion = false;

			if (state == LevelState.LEVELCOMPLETE) 
			{
				Variables.rateCount++;
				// The prompt is skipped if the user has already rated or VR is on; the counter
				// resets only when the prompt is shown.
				if (Variables.rateCount >= 3 && !UserPrefs.isRatesUS && !SingeltonBase<GameManager>.Instance.isVREnabled) 
				{
					SingeltonBase<GameManager> .Instance.ChangeState(GameManager.GameState.RATEUS);
					Variables.rateCount = 0;
				}
				else
				{
					DisableHUD();
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
				}
			} 

			else if (state == LevelState.LEVELFAIL) 
			{
				DisableHUD();
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
			}
		}
	}

	public void LevelComplete()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.GAMEPLAY) && !levelEnded) 
		{
			SoundManager.Instance.stopHealthSound ();

			// Invoke runs on scaled time, so with the half speed set below, the two-second delay
			// lasts about four real seconds.
			Invoke("setIsLevelCompletion", 2.0f);
			levelEnded = true;

			anim.SetBool ("Run", false);
			anim.SetBool ("Swim", false);
			anim.SetBool ("Walk", false);

			Time.timeScale = 0.5f;
			player.GetComponent<Player1> ().enabled = false;
			player.GetComponent<PlayerCollisionController> ().enabled = false;

			if (player.transform.Find ("Water Fountain Mod"))
			{
				player.transform.Find ("Water Fountain Mod").gameObject.SetActive (false);
			}

			// The reward is granted here, before the result screen appears, and AddCoins saves it.
			SingeltonBase<GameManager>.Instance.AddCoins(Constants.CHALLENGE_REWARD);

			// For the first two levels, the end position is kept for PlayerSpawnManager with the
			// height fixed at 1.
			if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1) 
			{
				PlayerSpawnManager.playerPosition = new Vector3 (player.transform.position.x, 1, player.transform.position.z);

				PlayerSpawnManager.playerRotation = player.transform.eulerAngles;

			}

			state = LevelState.LEVELCOMPLETE;

		}
	}

	public void LevelFail()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.GAMEPLAY) && !levelEnded) 
		{
			SoundManager.Instance.stopHealthSound ();

			Invoke("setIsLevelCompletion", 2.0f);
			levelEnded = true;

			// MaxKill mode skips the death animation.
			if (!Variables._gameMode.Equals (GameManager.GameMode.MaxKill)) 
			{
				anim.SetBool ("Death", true);
			}

			Time.timeScale = 0.5f;
			player.GetComponent<Player1> ().enabled = false;
			player.GetComponent<PlayerCollisionController> ().enabled = false;

			if (player.transform.Find ("Water Fountain Mod"))
			{
				player.transform.Find ("Water Fountain Mod").gameObject.SetActive (false);
			}

			state = LevelState.LEVELFAIL;

		}

	}


	private void setIsLevelCompletion()
	{
		isLevelCompletion = true;
		Time.timeScale = 1f;

	}

	private void DisableHUD()
	{
		
		// The joystick is hidden only when a Hud is found.
		if (GameObject.FindWithTag ("Hud")) 
		{
			GameObject.FindWithTag ("Hud").SetActive (false);
			GameObject.FindWithTag ("Joystick").SetActive (false);
		}

	}
	
}
