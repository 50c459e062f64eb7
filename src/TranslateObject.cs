using UnityEngine;

public class TranslateObject : MonoBehaviour {

	public Vector3 speed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// speed is in units per second along local axes; (0, 0, 5) moves 5 units forward each
		// second.
		transform.Translate(speed*Time.deltaTime);
	}
}
