/*
 * Player skin selection menu that keeps its buttons, UserPrefs.playerID and the player's material
 * in step. Start finds the PlayerTextureHandler under the object tagged Player, marks locked
 * buttons, applies the stored skin and highlights its button. A click on a locked skin still
 * stores its index and opens an unlock popup, and TextureUnlockReward later unlocks that stored
 * index. Back and Play both save UserPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

public class PlayerSelectionMenuManager : MonoBehaviour {

	public GameObject[] playerButtons;
	public Sprite[] selectedSprite,deselectedSprite;

	private PlayerTextureHandler textureHandler;

	// Use this for initialization
	void Start () {

		// Needs an object tagged Player with a PlayerTextureHandler below it; every later texture
		// call goes through this reference.
		textureHandler = GameObject.FindWithTag("Player").transform.GetComponentInChildren<PlayerTextureHandler>();

		setButtonsStatus();

		textureHandler.setTexture();

		SetSelectedTexture(UserPrefs.playerID);
	}

	//Function for buttons click sent by buttons
	public void OnTextureButtonClick(int i)
	{

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);



		// Stored before the unlock check, so TextureUnlockReward and the Play button act on the
		// clicked index even when it is still locked.
		UserPrefs.playerID = i;

		if(UserPrefs.playerUnlockArray[i])
		{
			textureHandler.setTexture();
			SetSelectedTexture(i);
		}
		else
		{
			Instantiate(Resources.Load("uGUIMenus/MassacreModePopup"));
			Variables.currentButtonClick=Variables.ButtonClick.UNLOCK_TEXTURE;
		}

    }

	//Function to set buttos status on the basis of unlock array
	//check unlock array to true means the button will be displayed unlock
	//or else it will display a popup for unlocking it
	private void setButtonsStatus()
	{
		for(int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
		{
			// Each button's first child is hidden when its player is unlocked and shown when
			// locked; playerButtons needs at least as many entries as the unlock array.
			if(UserPrefs.playerUnlockArray[i])
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(false);
			else
				playerButtons[i].transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	//set the selected texture on selectd button
	private void SetSelectedTexture(int index)
	{
		for(int i = 0; i < playerButtons.Length; i++)
		{
			if(i == index)
				playerButtons[i].GetComponent<Image>().sprite = selectedSprite[i];
			else
				playerButtons[i].GetComponent<Image>().sprite = deselectedSprite[i];
		}

	}

	public void TextureUnlockReward()
	{
		UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
		SetSelectedTexture(UserPrefs.playerID);
		UserPrefs.Save();

		textureHandler.setTexture();
		setButtonsStatus();
	}

	public void onBtnClick(GameObject sender)
	{

		if(sender.name.Equals("btn_Back"))
		{
			GameObject popup = GameObject.FindWithTag("BuyPopup");
			if(popup!=null)
				Destroy(popup);
			UserPrefs.Save();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
		}

		if(sender.name.Equals("btn_Play"))
		{

			// A still-locked selection falls back to player 0 before the next menu opens.
			if(!UserPrefs.playerUnlockArray[UserPrefs.playerID])
			UserPrefs.playerID = 0;

			if(GameObject.FindGameObjectWithTag(Tags.LevelThankYou))
			Destroy(GameObject.FindGameObjectWithTag(Tags.LevelThankYou));

			// CAREER and MaxKill both open the next menu; any other mode skips one menu.
			if (Variables._gameMode.Equals(GameManager.GameMode.CAREER))
			{
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();

			}
			else if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
			{
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			}
			else
			{
				SingeltonBase<MenuManager>.Instance.SkipNextAndJumpToAfterThatMenu();
			}

			UserPrefs.Save();
		}
		// Runs for every sender, Back included, and logs the player ID as it stands after the
		// branches above.
		SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:" + UserPrefs.playerID);
	}

	public void OnOverallCPButtonClick()
    {
    }
}
