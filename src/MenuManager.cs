using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Walks the menu screens in order, then loads the episode's gameplay scene. Lives across scenes.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	private static readonly string[] menus = { "MainMenu", "PlayerSelectionMenu", "LevelSelectionMenu" };

	public bool isVehicleMenuPresent = true;

	public AsyncOperation async;

	private int current;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void StartMenu()
	{
		if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.MAINMENU)
		{
			current = 0;
		}
		OpenMenu();
	}

	private void OpenMenu()
	{
		Instantiate(Resources.Load("uGUIMenus/" + menus[current]));
	}

	public void SwitchNextMenu()
	{
		SwitchMenu(1);
	}

	// Massacre and VR skip level selection, which sets the mission type, so it is set here.
	public void SkipNextAndJumpToAfterThatMenu()
	{
		GameManager.Instance.SetMissionType();
		SwitchMenu(2);
	}

	public void SwitchPreviousMenu()
	{
		SwitchMenu(-1);
	}

	private void SwitchMenu(int step)
	{
		GameObject open = GameObject.FindWithTag(menus[current]);
		if (open != null)
		{
			Destroy(open);
		}
		current += step;
		if (current < menus.Length)
		{
			OpenMenu();
			return;
		}
		current = menus.Length - 1;
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		StartCoroutine(LoadScene(0f));
	}

	// Sets async at once; the scene opens after delay, waited for here so the caller may be destroyed.
	public IEnumerator LoadScene(float delay)
	{
		async = SceneManager.LoadSceneAsync(SceneName());
		async.allowSceneActivation = false;
		Invoke("ActivateScene", delay);
		yield break;
	}

	private void ActivateScene()
	{
		async.allowSceneActivation = true;
	}

	private string SceneName()
	{
		switch (UserPrefs.currentEpisode)
		{
		case 1:
			return Constants.SCENE_EPISODE1;
		case 2:
			return Constants.SCENE_EPISODE2;
		default:
			return Constants.SCENE_EPISODE3;
		}
	}

	public void PurchaseProductResult(string package, bool result)
	{
		if (result)
		{
			GameManager.Instance.ChangeState(GameManager.GameState.THANKYOU);
		}
	}
}
