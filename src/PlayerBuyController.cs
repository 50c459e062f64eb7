/*
 * Keeps the texture-select screen in sync with saved unlock state. Each texture button's first
 * child is shown or hidden by its unlock flag, and the buy panel reflects the selected playerID.
 * Start runs all three refreshes, and PlayerChoiceHandler calls setBuyPanel again after every
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBuyController : MonoBehaviour {

    public GameObject[] playerButtons;
    public GameObject buyPanel;
    public Text totalCoins;
    public Text playerUnlockText;
    public Image coinsSprite;

    private string coinsUnlockText;
    private string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor $0.99?";
    // Use this for initialization
    void Start () {
        // Constants.PLAYER_PRICES is indexed by the saved playerID, so it needs an entry for every
        // ID that can be selected.
        coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
        setButtonsStatus();
        setBuyPanel();
        setTotalCoins();
    }
	
    /// <summary>
    /// Walks the unlock array, so playerButtons needs at least as many entries as
    /// UserPrefs.playerUnlockArray, and each button needs a child at index 0.
    /// </summary>
    public void setButtonsStatus()
    {
        for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
        {
            if (UserPrefs.playerUnlockArray[i])
            {
                // The first child is visible only while its texture is still locked.
                playerButtons[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                playerButtons[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// An unlocked selection hides the panel. IDs 1 and 2 offer a coin unlock and show the coin
    /// icon. Any other locked ID, for example 0 or 3, falls through to the in-app purchase text
    /// without the icon.
    /// </summary>
    public void setBuyPanel()
    {
        if (UserPrefs.playerUnlockArray[UserPrefs.playerID])
        {
            buyPanel.SetActive(false);
        }
        else if (UserPrefs.playerID == 1)
        {
            // The text is rebuilt here because playerID may have changed since Start formatted it.
            coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
        }
        else if (UserPrefs.playerID == 2)
        {
            coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID] + " Coins?";
            buyPanel.SetActive(true);
            playerUnlockText.text = coinsUnlockText;
            coinsSprite.enabled = true;
        }
        else
        {
            buyPanel.SetActive(true);
            playerUnlockText.text = inAppUnlockText;
            coinsSprite.enabled = false;
        }
    }

    public void setTotalCoins()
    {
        totalCoins.text = UserPrefs.totalCoins.ToString();
    }


}
