using UnityEngine;

/// <summary>
/// Holds only empty lifecycle methods and a click handler that does nothing.
/// </summary>
public class AnimalDialogueManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BtnOnClick()
	{

	}
}
