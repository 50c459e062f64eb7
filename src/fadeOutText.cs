/*
 * Holds a copy of the renderer's material color and writes it back every frame, so any alpha
 * change made by FadeOut shows on the next frame.
 */
using UnityEngine;

public class fadeOutText : MonoBehaviour {

	bool fadeIn = false;
	bool fadeOut = false;
	private float fadeSpeed = 0.01f;

	private float maxAlpha = 1f;
	private float minAlpha = 0f;
	Color color;
	void Awake()
	{
		color = this.GetComponent<Renderer>().material.color;
	}

	void Start()
	{
		fadeOut = true;
	}

	void Update(){
		this.GetComponent<Renderer> ().material.color = color;
	}

	void FadeOut()
	{
		// Each call lowers alpha by 0.01, so 100 calls take it from 1 to 0.
		color.a -= fadeSpeed;
	}
}
