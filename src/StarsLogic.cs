/*
 * Times how long the level-complete state lasts and turns that into a one-to-three star rating
 * stored per level and episode.
 */
using UnityEngine;

public class StarsLogic : MonoBehaviour
{		
	public float timeLevelComplete=-4F;
	GameOverManager _gameOverManager;

	void  Start ()
	{	
		_gameOverManager=GetComponent<GameOverManager>();
	}
	
	void  Update ()
	{	
		if(_gameOverManager.state.Equals(GameOverManager.LevelState.LEVELCOMPLETE))
			timeLevelComplete += Time.deltaTime;		
	}

	/// <summary>
	/// Compares against two per-level limits: at or under the first gives 3, up to the second gives
	/// 2, beyond it gives 1. The timer starts at -4, so it reaches 0 only 4 seconds into
	/// LEVELCOMPLETE.
	/// </summary>
	public void AssignStars ()
	{
		int starValue=0;
		if(timeLevelComplete<=Constants.timeForLevel[UserPrefs.currentLevel,0])
			starValue=3;
		if(timeLevelComplete>Constants.timeForLevel[UserPrefs.currentLevel,0] && timeLevelComplete<=Constants.timeForLevel[UserPrefs.currentLevel,1])
			starValue=2;
		if(timeLevelComplete>Constants.timeForLevel[UserPrefs.currentLevel,1])
			starValue=1;

		int modeNo=0;
		if(UserPrefs.currentEpisode==1)
			modeNo=0;
		else if(UserPrefs.currentEpisode==2)
			modeNo=1;

		UserPrefs.LevelsStars[UserPrefs.currentLevel,modeNo]=starValue;
		UserPrefs.Save(); 
	}
       
}
