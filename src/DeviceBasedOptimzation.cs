using UnityEngine;

public class DeviceBasedOptimzation : MonoBehaviour {

	public GameObject[] ObjectsToDisableOnLowEndDevices;

	// Use this for initialization
	void Start () {
		// The value is in MB. If it is still 0 here, the objects are disabled.
		if(Variables.currentDeviceMemorySize < Constants.lowEndDeviceMemoryLimit)
		{
			foreach(GameObject go in ObjectsToDisableOnLowEndDevices)
			{
				go.SetActive(false);
			}
		}

	}

}
