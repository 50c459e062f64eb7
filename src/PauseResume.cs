/*
 * Pauses and resumes gameplay input. Pausing turns off the run, pause and camera buttons, flags
 * the joystick and Variables.isPaused, hides the HUD, and deactivates the joystick object.
 * Resuming reverses each step and also sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseResume : MonoBehaviour {

    public GameObject btn_run;
    public GameObject btn_pause;
	public GameObject btn_Camera ;
    private EasyMobileJoystick joyStick;

    void Start () 
    { 
        // The joystick must be active and tagged when Start runs, because FindWithTag does not
        // return inactive objects. Keeping this reference is what lets resumeGame reactivate it
        // after pauseGame has disabled it.
        joyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		// Entering this scene puts the game manager in the gameplay state with a click sound.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
    }
    
    public void pauseGame()
    {
        btn_run.GetComponent<CanvasGroup>().interactable = false ; 
        btn_run.GetComponent<CanvasGroup>().blocksRaycasts = false ; 

        btn_pause.GetComponent<CanvasGroup>().interactable = false ; 
		btn_pause.GetComponent<CanvasGroup>().blocksRaycasts = false ; 

		btn_Camera.GetComponent<CanvasGroup>().interactable = false ; 
		btn_Camera.GetComponent<CanvasGroup>().blocksRaycasts = false ; 
        
        

        joyStick.pause = true;
		Variables.isPaused = true ; 

		// The HUD is optional, so it is only hidden if an object tagged Hud exists.
		if(GameObject.FindWithTag("Hud"))
		{
			GameObject.FindWithTag("Hud").GetComponent<CanvasGroup>().alpha = 0.0f ; 
		}
      
        joyStick.gameObject.SetActive(false);


    }
    
    public void resumeGame()
    {
        // pauseGame never changes timeScale, yet resuming still forces it to 1.
        Time.timeScale = 1;

		// Unlike pauseGame, these checks tolerate a button without a CanvasGroup.
		if(btn_run.GetComponent<CanvasGroup>())
		{
			btn_run.GetComponent<CanvasGroup>().interactable = true ; 
			btn_run.GetComponent<CanvasGroup>().blocksRaycasts = true ; 
		}

		if(btn_pause.GetComponent<CanvasGroup>())
		{
			btn_pause.GetComponent<CanvasGroup>().interactable = true ; 
			btn_pause.GetComponent<CanvasGroup>().blocksRaycasts = true ; 
		}

		if(btn_Camera.GetComponent<CanvasGroup>())
		{
			btn_Camera.GetComponent<CanvasGroup>().interactable = true ; 
			btn_Camera.GetComponent<CanvasGroup>().blocksRaycasts = true ; 
		}
        
        joyStick.pause = false;
		Variables.isPaused = false ; 

		if(GameObject.FindWithTag("Hud"))
		{
			GameObject.FindWithTag("Hud").GetComponent<CanvasGroup>().alpha = 1.0f ; 
		}
        joyStick.gameObject.SetActive(true);



    }

   

   


}
