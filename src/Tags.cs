/*
 * String constants for GameObject tags, used with FindWithTag, FindGameObjectWithTag and
 * CompareTag elsewhere. Each value must exactly match a tag in the project's tag list.
 */
using UnityEngine;

/*
 * 
 * All tags should be defined in this file
 * 
 * */
public class Tags
{
	public const string joystick = "Joystick";

    public const string referrer = "Referrer";

	public const string mainCamera = "MainCamera";
	
	public const string player="Player";

    /// <summary>
    /// The value is lower case, unlike most here, and tag matching is case sensitive.
    /// </summary>
    public const string Competitor = "competitor";


    public const string playerDetectionSphere="PlayerDetectionSphere";
	
	public const string enemy="Enemy";

    public const string hud = "Hud";

	public const string PlayerSelectionMenu = "PlayerSelectionMenu";

	/// <summary>
	/// The value ends in a lower-case "you", unlike the member name; code must use the value as it
	/// stands.
	/// </summary>
	public const string LevelThankYou = "LevelThankyou";

	public const string playerHealthBar = "PlayerHealthBar";

	public const string manager = "Manager";

    public const string CrossPromotionAdOverall = "CrossPromotionAdOverall";

	public const string Land = "Land";

	public const string Water = "Water";

	public const string Water1 = "Water1";

	public const string EnableDisable = "EnableDisable";

	public const string LevelSelectionMenu = "LevelSelectionMenu";

	public const string MainMenu = "MainMenu";

	public const string NoMoreAds = "NoMoreAds";

	public const string Beach_Ball = "Beach_Ball";

	public const string LevelComplete = "LevelComplete";

	public const string LevelFail = "LevelFail";
}
