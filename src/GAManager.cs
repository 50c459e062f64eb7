using UnityEngine;

/// <summary>
/// Stand-in for the analytics service, which cannot be had here: each event is written to the
/// game's log instead of being sent.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventName)
	{
		Debug.Log("design event: " + eventName);
	}

	public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
	{
		Debug.Log("business event: " + itemType + ":" + itemId + " " + amount + " " + Constants.INAPP_CURRENCY);
	}
}
