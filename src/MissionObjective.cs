/*
 * Loads and shows the mission objective popup from Resources three seconds after this component
 * starts.
 */
using UnityEngine;

public class MissionObjective : MonoBehaviour {


	void Start () {
		Invoke("instantiateMissionObjective", 3.0f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void instantiateMissionObjective()
	{
		Object missionPopUp = Resources.Load("uGUIMenus/MissionObjectivePopUp");
		Instantiate(missionPopUp);
	}

}
