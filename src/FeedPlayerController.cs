/*
 * While startFade is on, the attached CanvasGroup's alpha swings back and forth between about 0.2
 * and 0.8, so the UI pulses. fadeout picks the direction and flips at each bound. While startFade
 * is off, the group is kept fully hidden.
 */
using UnityEngine;
using UnityEngine.UI ;
public class FeedPlayerController : MonoBehaviour {


	private CanvasGroup canvas_group ; 
	private bool fadein ;
	private bool fadeout ; 
	public bool startFade = false ; 

	/// <summary>
	/// At 0.8 alpha per second, one swing from 0.2 to 0.8 takes about 0.75 seconds.
	/// </summary>
	private float fadeFactor = 0.8f ; 

	void Start()
	{
		canvas_group = GetComponent<CanvasGroup>() ;
		fadein = true ;
	}

	// Update is called once per frame
	void Update () {
		if(startFade)
		{
			if(fadeout)
			{
				canvas_group.alpha -= Time.deltaTime*fadeFactor ;
				fadein = false ;
				if(canvas_group.alpha < 0.2f)
				{
					fadein= true ;
					fadeout = false ;
				}
				
			}
			else
			{
				canvas_group.alpha += Time.deltaTime*fadeFactor ;
				fadeout = false ;
				if(canvas_group.alpha > 0.8f)
				{
					fadeout = true ;
					fadein = false; 
				}

			
			}
		}
			else
			{
				canvas_group.alpha = 0 ;
			}
	}
}
