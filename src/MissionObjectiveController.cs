/*
 * Fills the objective text from the game mode and level type when the component starts. It may
 * request an ad, then starts fading this CanvasGroup out after five seconds. The fade is driven
 * from Update through a coroutine once the delayed flag is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionObjectiveController : MonoBehaviour {
	public Text mission_objective_text ; 
	private bool startFade = false ; 
	// Use this for initialization
	void Start () {
	
		// Career shows the level's mission count, with a singular noun only for exactly 1.
		if(Variables._gameMode.Equals(GameManager.GameMode.CAREER))
		{
			if(Constants.currentLevelType.Equals(Constants.LevelType.ANIMAL_KILLING))
			{
				if(Variables.currentMissionCount == 1)
				{
					mission_objective_text .text = "Kill and eat " +Variables.currentMissionCount.ToString() +" Animal" ;
				}
				else
				{
					mission_objective_text .text = "Kill and eat " +Variables.currentMissionCount.ToString() +" Animals" ;
				}
			}
			else
			{
				if(Variables.currentMissionCount == 1)
				{
					mission_objective_text .text = "Kill and eat " +Variables.currentMissionCount.ToString() +" Human" ;
				}
				else
				{
					mission_objective_text .text = "Kill and eat " +Variables.currentMissionCount.ToString() +" Humans" ;
				}
			}
		}
		else if(Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
		{
			// Episode is shifted to 0-based but level is used as is, so episode 2 level 3 reads
			// element [1,3].
			int foodCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel] ;
			if(Constants.currentLevelType.Equals(Constants.LevelType.ANIMAL_KILLING))
			{
				if(foodCount == 1)
				{
					mission_objective_text .text = "Compete and Kill " +foodCount.ToString() +" Animal" ;
				}
				else
				{
					mission_objective_text .text = "Compete and Kill " +foodCount.ToString() +" Animals" ;
				}
			}
			else
			{
				if(foodCount == 1)
				{
					mission_objective_text .text = "Compete and Kill " +foodCount.ToString() +" Human" ;
				}
				else
				{
					mission_objective_text .text = "Compete and Kill " +foodCount.ToString() +" Humans" ;
				}
			}
		}
		else
		{
			if(Constants.currentLevelType.Equals(Constants.LevelType.ANIMAL_KILLING))
			{
				mission_objective_text .text = "Kill and eat as many Animals \n you want." ;
			}
			else
			{
				mission_objective_text .text = "Kill and eat as many Humans \n you want." ;
			}
		}

		// An ad is requested only when VR is off.
		if(!SingeltonBase<GameManager>.Instance.isVREnabled)
		{
			SingeltonBase<AdsManager>.Instance.RequestForAd();
		}

		Invoke("setStartFade",5.0f);
	
	}
	
	// Update is called once per frame
	void Update () {

		// startFade is never cleared, so from the first true frame Update calls StartCoroutine on
		// every frame.
		if(startFade)
		{
			StartCoroutine (FadeTo(0.0f, 6.0f));
		}
	
	}

	void setStartFade()
	{
		startFade = true ;
	}

	/// <summary>
	/// Each frame moves the current alpha a fraction t toward aValue, and t grows by
	/// deltaTime/aTime. With aTime 6 at 60 fps, t gains about 1/360 per frame. Because each step
	/// starts from the already-faded alpha, the fade speeds up as t rises. The loop ends once t
	/// reaches 1.
	/// </summary>
	IEnumerator FadeTo(float aValue, float aTime){
		float t = 0.0f;
		while (t < 1.0f) {
			float alpha = GetComponent<CanvasGroup>().alpha;
			alpha = Mathf.Lerp (alpha, aValue, t);
			GetComponent<CanvasGroup> ().alpha = alpha;
			yield return null;
			t += Time.deltaTime / aTime;
		}
	}
}
