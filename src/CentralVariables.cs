/*
 * Holds static state shared across scenes: whether ads are ready, which reward a rewarded video
 * should grant, and a revive flag.
 */
#region CLASS_VARIABLES
public class CentralVariables
{
    public enum VideoAdReward
    {
        LEVEL_UNLOCK, MASSACRE_MODE_UNLOCK, VR_MODE_UNLOCK, UNLOCK_TEXTURE
    }
    public static VideoAdReward videoAdRewardType;
    public static bool isRewardedVideoLoaded;
    public static bool isInterstitailAdLoaded;
    public static bool isVideoLoaded;

    public static bool ReviveGameBool = false;
}
#endregion
