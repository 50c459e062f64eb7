using UnityEngine;

public class Variables
{
 	public static GameManager.GameMode _gameMode;

    public static int currSelectionIndex;

    public static bool isPaused;

	public static float cameraHeight;

	public static float cameraDistance = 4.5f;

    public static int currentMissionCount;

    public static int rateCount;

    public static bool neverRateUs;

    public static bool isRatesUS;

    //For Restore PopUp

    public static bool isBtnRestoreSource;

    /// <summary>
    /// The value is in MB and is 0 until assigned. DeviceBasedOptimzation compares it with
    /// Constants.lowEndDeviceMemoryLimit.
    /// </summary>
    public static int currentDeviceMemorySize;

	public enum ButtonClick
	{
		NONE,
		MASSACRE_MODE,
		VR_MODE,
		UNLOCK_TEXTURE
	}

	/// <summary>
	/// PlayerSelectionMenuManager sets this to UNLOCK_TEXTURE before opening the unlock popup.
	/// </summary>
	public static ButtonClick currentButtonClick;

	public static bool unlockEveryThing;

	public static bool EscapeButtonBusy;
}
