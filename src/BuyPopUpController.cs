/*
 * Shows a confirmation popup for unlocking the currently selected player, using coins for player
 * IDs 1 and 2 and an in-app purchase for any other ID. A successful coin purchase deducts the
 * price, marks the player unlocked, saves, refreshes the player selection menu, hides the popup
 * and, if IsSourcePlayBtn was set, advances to the next menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopUpController : MonoBehaviour {



	 string coinsUnlockText = "Unlock Texture\nfor\n\t    150 Coins?";
	 string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
	 public Text buyText;

	public Image coinsSprite;


	 private bool isSourcePlayBtn;
	public bool IsSourcePlayBtn {
		get {
			return isSourcePlayBtn;
		}
		set {
			isSourcePlayBtn = value;
		}
	}

	// Use this for initialization
	void Start () {

		// The initializer's text is replaced here with the price looked up for the current player
		// ID.
		coinsUnlockText = "Unlock Texture\nfor\n\t    " + Constants.PLAYER_PRICES[UserPrefs.playerID]+ " Coins?";
		if (UserPrefs.playerID == 1)
		{
						buyText.text = coinsUnlockText;
			coinsSprite.enabled = true;
		}
		else if (UserPrefs.playerID == 2) {
						buyText.text = coinsUnlockText;
			coinsSprite.enabled = true;
				}
		else 
			{
						buyText.text = inAppUnlockText;
			coinsSprite.enabled = false;
				}
	}
	
	public void onBtnClick(GameObject sender)
	{
		if(sender.name.Equals("btn_Yes"))
		{
		 if(UserPrefs.playerID == 1 || UserPrefs.playerID == 2)
			{
				// For example, with 200 coins and a price of 150, 50 coins remain. With fewer
				// coins than the price, the in-app purchase is requested instead.
				if(UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID])
				{
						UserPrefs.totalCoins -= Constants.PLAYER_PRICES [UserPrefs.playerID];
						UserPrefs.playerUnlockArray [UserPrefs.playerID] = true;
						UserPrefs.Save ();
						// The selection menu is found by its tag so that its buttons, buy panel
						// and coin counter can be redrawn after the unlock.
						PlayerBuyController _playerBuy = GameObject.FindGameObjectWithTag ("PlayerSelectionMenu").GetComponent<PlayerBuyController> ();
						_playerBuy.setButtonsStatus ();
						_playerBuy.setBuyPanel ();
						_playerBuy.setTotalCoins ();
						destroyBuyMenu ();
						// Callers set IsSourcePlayBtn before showing the popup when the purchase
						// should continue straight into the next menu.
						if (isSourcePlayBtn)
						{
							SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
						}
				}
				else 
				{
						Variables.isBtnRestoreSource = false;
						purchasePackage ();
		      }
						
				
			}
		 else
			{
				Variables.isBtnRestoreSource = false;
				purchasePackage ();
			}
		}
		else 
		{
			destroyBuyMenu ();
		}
	}
	private void destroyBuyMenu()
	{
		// The popup is deactivated rather than destroyed. Start runs only once, so the prompt text
		// is not recomputed if the popup is shown again.
		gameObject.SetActive (false);
		Resources.UnloadUnusedAssets();
	}
	private void purchasePackage()
	{
		SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.wild.crocodile.sim.unlockall");
	}



}
