/*
 * Handles the selection menu's buttons by checking the sender GameObject's name. Back closes any
 * buy popup, saves and returns to the previous menu. Play checks the chosen player, then moves
 * forward. Restore only sets a flag and logs an event. Other names do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenuButtonHandler : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public  void onBtnClick(GameObject sender)
	{
		if (sender.name.Equals ("btn_Back")) {
			
			GameObject dialogue = GameObject.FindWithTag("BuyPopup");
			if(dialogue != null)
			{
				Destroy( dialogue);
			}
			// Prefs are saved before leaving the menu.
			UserPrefs.Save();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
			
		} 
		
		
		
		else if (sender.name.Equals ("btn_Play"))
		{ 
			// A player that is not unlocked falls back to player 0 before play starts.
			if(UserPrefs.playerUnlockArray[UserPrefs.playerID] == false)
			{
				UserPrefs.playerID = 0 ;
			}
			if(GameObject.FindGameObjectWithTag("LevelThankyou"))
			{
				Destroy(GameObject.FindGameObjectWithTag ("LevelThankyou"));
			}
			
			// Career and MaxKill both go to the next menu, while any other mode skips one menu.
			if(Variables._gameMode.Equals(GameManager.GameMode.CAREER)){
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
				
			}
			else if(Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
			{
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			}
			
			else
			{ 
				SingeltonBase<MenuManager>.Instance.SkipNextAndJumpToAfterThatMenu();
			}
			UserPrefs.Save();
			
		}
		
		else if(sender.name.Equals ("btn_Restore"))
		{ 
			
			// Only the flag is set and an analytics event logged here.
			Variables.isBtnRestoreSource =true;
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Store");
		} 
	}
	
	
}
