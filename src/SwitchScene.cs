/*
 * On Start, sets the game to the main-menu state, opens the first menu and switches the music to
 * the menu track.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour
{
		
		void Start ()
		
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
				SingeltonBase<MenuManager>.Instance.StartMenu ();
				
				SingeltonBase<SoundManager>.Instance.setGameLevelSounds (GameManager.SoundState.MENUSOUND);
		}
}
