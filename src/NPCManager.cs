/*
 * Turns on the NPC groups that match the current level when the scene starts. In career mode at
 * level 0 without VR, Awake also spawns the Storyline prefab. Start caches the Refrences component
 * from the same object and calls EnableNPC.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour {

	public GameObject AnimalsArea1;
	public GameObject AnimalsArea2;
	public GameObject HumansArea1;
	public GameObject HumansArea2;
	public GameObject Hunters;
	public GameObject Jetski;
	public GameObject Swimmers;
	public GameObject VRData;
	public GameObject BeachPeople;
    public GameObject BeachGamePeople;
    private Refrences _references;
    public GameObject Storyline;
	void Start () {
		_references = GetComponent<Refrences>();
		EnableNPC();
	}
    /// <summary>
    /// Unity calls Awake before Start, so the storyline is spawned before any NPC group is enabled.
    /// </summary>
    void Awake(){ 
    
		if (!Variables._gameMode.Equals(GameManager.GameMode.CAREER))
			return;

		if (UserPrefs.currentLevel == 0 && !SingeltonBase<GameManager>.Instance.isVREnabled)
				Instantiate(Storyline);
    }
	void EnableNPC ()
	{
		if (!SingeltonBase<GameManager>.Instance.isVREnabled) {	
			if (Constants.currentLevelType == Constants.LevelType.HUMAN_KILLING) {
			
				// Reads the array at UserPrefs.currentLevel, so that level must be in range; the
				// value 1 picks area 1 and any other value picks area 2.
				if (_references.AreaIndexforQuestMode [UserPrefs.currentLevel] == 1) {
					HumansArea1.SetActive (true);
				} else {
					HumansArea2.SetActive (true);
				}

				if (Variables._gameMode.Equals (GameManager.GameMode.CAREER)) {
					Jetski.SetActive (true);
					Swimmers.SetActive (true);
					Hunters.SetActive (true);
                    BeachGamePeople.SetActive(true);
				} else {
					BeachPeople.SetActive (true);
					// These three groups are destroyed, not just left inactive.
					Destroy (Jetski);
					Destroy (Swimmers);
					Destroy (Hunters);
				}
			
			}
			if (Constants.currentLevelType == Constants.LevelType.ANIMAL_KILLING) {

				// The value 3 picks animal area 2; any other value picks area 1.
				if (_references.AreaIndexforQuestMode [UserPrefs.currentLevel] == 3) {
					AnimalsArea2.SetActive (true);
				} else {
					AnimalsArea1.SetActive (true);
				}
			}
		} else {
			if (Constants.currentLevelType == Constants.LevelType.HUMAN_KILLING) {
			
				if (_references.AreaIndexforQuestMode [UserPrefs.currentLevel] == 1) {
					HumansArea1.SetActive (true);
				} else {
					HumansArea2.SetActive (true);
				}
			}
			if (Constants.currentLevelType == Constants.LevelType.ANIMAL_KILLING) {
			
				if (_references.AreaIndexforQuestMode [UserPrefs.currentLevel] == 3) {
					AnimalsArea2.SetActive (true);
				} else {
					AnimalsArea1.SetActive (true);
				}
			}
		}
	}
}
