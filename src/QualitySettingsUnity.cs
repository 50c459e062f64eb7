/*
 * At Start, turns off shadows on every active Light found in the scene when system memory is below
 * 1400 MB.
 */
using UnityEngine;

public class QualitySettingsUnity : MonoBehaviour {
	private Light[] allLights;
	// Use this for initialization
	void Start () {
		allLights = FindObjectsOfType<Light>();
		if(SystemInfo.systemMemorySize < 1400)
		{
			foreach(Light light in allLights)
			{
				light.shadows = LightShadows.None;
			}
		}
	}
}
