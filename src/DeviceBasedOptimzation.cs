using UnityEngine;

public class DeviceBasedOptimzation : MonoBehaviour {

	public GameObject[] ObjectsToDisableOnLowEndDevices;

	// Use this for initialization
	void Start () {
		// The value is in MB and matches Constants.lowEndDeviceMemoryLimit. If the value is still
		// 0 here, the objects are disabled.
		if(Variables.currentDeviceMemorySize < 1500)
		{
			foreach(GameObject go in ObjectsToDisableOnLowEndDevices)
			{
				go.SetActive(false);
			}
		}

	}

}
