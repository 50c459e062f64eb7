/*
 * Sets up tutorial UI on the HUD's EventHandler at start. In career mode on levels 0–2 outside VR,
 * it hides the run and size buttons and their popups, and keeps the joystick popup only on level
 * 0. In every other case, it hides all tutorial popups and deactivates itself, so its trigger
 * never fires.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour {
	private bool hasMetEnemy;
	private GameObject ChasePopup;
    private EventHandler _eventHandler;
	void Start () {

        _eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
        if (Variables._gameMode == GameManager.GameMode.CAREER && UserPrefs.currentLevel < 3 && !SingeltonBase<GameManager>.Instance.isVREnabled)
        {



            _eventHandler.runButtonTutorialPopup.SetActive(false);
            _eventHandler.sizeButtonTutorialPopup.SetActive(false);
            _eventHandler.tutorialBackgroundImage.SetActive(false);

            _eventHandler.runButton.SetActive(false);
            _eventHandler.sizeButton.SetActive(false);


            // Only level 0 keeps the joystick popup, because it is hidden here for levels 1 and 2.
            if (UserPrefs.currentLevel != 0)
            {

                 _eventHandler.joystickTutorialPopup.SetActive(false);
            }
            if (UserPrefs.currentLevel == 2)
            {
            }
        }
        else
        {

            _eventHandler.tutorialBackgroundImage.SetActive(false);
            _eventHandler.joystickTutorialPopup.SetActive(false);
            _eventHandler.runButtonTutorialPopup.SetActive(false);
            _eventHandler.sizeButtonTutorialPopup.SetActive(false);


			// Deactivating the object also stops OnTriggerEnter, so hasMetEnemy can only be set in
			// the tutorial case.
			gameObject.SetActive(false);
		}

	}
	void OnTriggerEnter(Collider col){
		// hasMetEnemy limits this to the first Enemy contact on level 1.
		if(Variables._gameMode == GameManager.GameMode.CAREER && col.gameObject.tag == "Enemy" && UserPrefs.currentLevel == 1 && !hasMetEnemy){
			hasMetEnemy = true;
		}
	}
}
