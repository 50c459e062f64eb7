using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the energy bar, which drains during play, sounds the heartbeat and shows the feed hint
/// when low, and ends the level at 0; the prey count, the tutorial pop-ups and the pause and run
/// buttons.
/// </summary>
public class EventHandler : MonoBehaviour
{
	public GameObject joystickTutorialPopup;
	public GameObject runButtonTutorialPopup;
	public GameObject sizeButtonTutorialPopup;
	public GameObject tutorialBackgroundImage;
	public GameObject runButton;
	public GameObject sizeButton;
	public Image healthBar;
	public Text preyCountText;
	public FeedPlayerController feedPlayer;

	private int energy = Constants.PLAYER_TOTAL_HEALTH;

	void Start()
	{
		preyCountText.text = Variables.currentMissionCount.ToString();
		InvokeRepeating("DrainEnergy", 2f, 2f);
	}

	private void DrainEnergy()
	{
		if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
		{
			DecreasePlayerHealthBar();
		}
	}

	public void DecreasePlayerHealthBar()
	{
		SetEnergy(energy - 1);
	}

	public void updateHealthBar()
	{
		SetEnergy(Constants.PLAYER_TOTAL_HEALTH);
	}

	// Energy at 0 has ended the level: after that nothing drains it or restarts the heartbeat.
	private void SetEnergy(int value)
	{
		if (energy == 0)
		{
			return;
		}
		energy = Mathf.Max(value, 0);
		healthBar.fillAmount = (float)energy / Constants.PLAYER_TOTAL_HEALTH;
		feedPlayer.startFade = energy * 4 < Constants.PLAYER_TOTAL_HEALTH;
		if (feedPlayer.startFade)
		{
			SoundManager.Instance.playHealthSound();
		}
		else
		{
			SoundManager.Instance.stopHealthSound();
		}
		if (energy == 0)
		{
			if (Variables._gameMode == GameManager.GameMode.MASSACRE)
			{
				FindObjectOfType<GameOverManager>().LevelComplete();
			}
			else
			{
				FindObjectOfType<GameOverManager>().LevelFail();
			}
		}
	}

	public void setPreyCount()
	{
		preyCountText.text = Variables.currentMissionCount.ToString();
		if (Variables._gameMode == GameManager.GameMode.CAREER && Variables.currentMissionCount <= 0)
		{
			FindObjectOfType<GameOverManager>().LevelComplete();
		}
	}

	public void StopEverything()
	{
		CancelInvoke("DrainEnergy");
		SoundManager.Instance.stopRunSound();
		SoundManager.Instance.stopHealthSound();
	}

	public void OnPauseButtonClick()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
	}

	public void OnRunButtonClick()
	{
		PlayerCollisionController player = GameObject.FindWithTag(Tags.player).GetComponent<PlayerCollisionController>();
		player.isRun = !player.isRun;
	}
}
