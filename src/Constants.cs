/*
 * Static settings shared across scenes: per-level food targets and time limits, player prices,
 * store and ad identifiers, scene names, rewards and mode indexes. Most values are const and fixed
 * when compiled. totalFoodPerLevel, timeForLevel, currentLevelType and CHALLENGE_REWARD are static
 * fields that running code can change.
 */
using UnityEngine;

/*
 * 
 * All constants should be defined in this file
 * 
 * */
public class Constants
{

    /// <summary>
    /// Two rows of 24 entries, one per level, matching levelsPerEpisode and NUMBER_OF_LEVELS; the
    /// first index picks the row and the second the zero-based level, so [1, 0] is 1 and [0, 23] is
    /// 17.
    /// </summary>
    public static int[,] totalFoodPerLevel = new int[2, 24]
    {
        { 1, 3, 4, 5, 6, 7, 1, 2, 3, 8, 4, 9, 5, 10, 6, 11, 12, 13, 7, 8, 14, 15, 16, 17 },
        { 1, 2, 3, 4, 5, 6, 7, 8, 9, 7, 10, 8, 10, 9, 12, 10, 11, 12, 13, 13, 13, 14, 14, 15 }
    };

    /// <summary>
    /// Indexed by player ID and holds seven prices; index 0 costs nothing and the others cost 1000
    /// or 2000.
    /// </summary>
    public static readonly int[] PLAYER_PRICES = new int[] { 0, 1000, 2000, 2000, 2000, 2000, 2000 };

    public const string INAPP_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    public const string INAPP_CURRENCY = "USD";

    public const string AndroidTestPurchase = "android.test.purchased";

    public const string PACKAGE_UNLOCK_ALL_PLAYERS = "com.brilaro.wild.crocodile.sim.unlockall";

    public const string INTERSTITIAL_ID_IOS = "YOUR_INTERSTITIAL_ID_IOS";

    public const string INTERSTITIAL_ID_ANDROID = "YOUR_INTERSTITIAL_ID_ANDROID";

    public const string VIDEO_ID_ANDROID = "YOUR_VIDEO_ID_ANDROID";

    public const string VIDEO_ID_IOS = "YOUR_VIDEO_ID_IOS";

    public const string CROSSPROMOTION_ID_ANDROID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    public const string GAME_BUNDLE_ID = "com.ralvilia.crocodileattack.vr";

    public const string FACEBOOK_LINK = "https://www.facebook.com/example-studio";

    public const string TWITTER_LINK = "https://twitter.com/examplestudio";

    public const string PrivacyPolicy = "http://studio.example/privacy";

    public const string AMAZON_RATEUS_LINK = "amzn://apps/android?p=com.ralvilia.crocodileattack.vr";

    public const string iOS7AppStoreURLFormat = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID?at=YOUR_AFFILIATE_TOKEN";

    public const string iOSAppStoreURLFormat = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID";

    public const string ANDROID_RATEUS_LINK = "market://details?id=com.ralvilia.crocodileattack.vr";

    /// <summary>
    /// The value is in MB. QualitySettingsUnity uses 1400, so changing this has no effect there.
    /// </summary>
    public const int lowEndDeviceMemoryLimit = 1500;

    public const int COINS_TO_SKIP_LEVEL = 50;

    public const int LEVEL_COMPLETE_REWARD = 50;

    /// <summary>
    /// All three episode constants name the same scene, so each episode loads it.
    /// </summary>
    public const string SCENE_EPISODE1 = "GamePlayScene";

    public const string SCENE_EPISODE2 = "GamePlayScene";

    public const string SCENE_EPISODE3 = "GamePlayScene";

    public const string SCENE_MENU = "MenuScene";

    public const string PLUGIN_MENU = "Plugins";

    public const int levelsPerEpisode = 24;

    public const int PLAYER_TOTAL_HEALTH = 20;

    public const int CareerModeIndex = 0;

    public const int QuestModeIndex = 1;

    /// <summary>
    /// Goal type of a level; currentLevelType holds the one in play.
    /// </summary>
    public enum LevelType
    {
        HUMAN_KILLING,
        BOAT_DESTRUCTION,
        ANIMAL_KILLING
    }

    public static LevelType currentLevelType;

    /// <summary>
    /// 24 rows of two times, one row per level, read as [level, column]; both columns rise with the
    /// level, from 20 and 30 in row 0 to 175 and 180 in row 23.
    /// </summary>
    public static float[,] timeForLevel = new float[,]
    {
        { 20.0f,30.0f },
        { 20.0f,30.0f },
        { 30.0f,35.0f },
        { 35.0f,40.0f },
        { 40.0f,45.0f },
        { 45.0f,50.0f },
        { 55.0f,60.0f },
        { 65.0f,70.0f },
        { 75.0f,80.0f },
        { 85.0f,90.0f },
        { 95.0f,100.0f },
        { 100.0f,105.0f },
        { 110.0f,115.0f },
        { 120.0f,125.0f },
        { 125.0f,130.0f },
        { 130.0f,135.0f },
        { 140.0f,145.0f },
        { 145.0f,150.0f },
        { 150.0f,155.0f },
        { 155.0f,160.0f },
        { 160.0f,165.0f },
        { 165.0f,170.0f },
        { 170.0f,175.0f },
        { 175.0f,180.0f }
    };


    public const int NUMBER_OF_LEVELS = 24;

    public static int CHALLENGE_REWARD = 50;

    public const int ShotGunFireSound = 3;

    public const int maleScreamSound = 2;

}
