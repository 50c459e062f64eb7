using UnityEngine;

public class LevelCompleteFade : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
		// Growth is proportional to alpha, so it must start above zero. From 0.078 it reaches 1 in
		// about one second.
		GetComponent<CanvasGroup> ().alpha = 0.078f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GetComponent<CanvasGroup>().alpha < 1.0f)
		{
			GetComponent<CanvasGroup>().alpha += GetComponent<CanvasGroup>().alpha*Time.deltaTime*2.5f;
		}
		else
		{
			Destroy(GameObject.FindWithTag("LevelComplete"));
		}
	
	}
}
