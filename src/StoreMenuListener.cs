/*
 * Runs the store screen: shows the saved coin total and, on Back, destroys the store, frees unused
 * assets and returns to the previous GameManager state.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreMenuListener : MonoBehaviour
{
    GameObject coinsLabel;
    GameObject gemsLabel;
    GameObject PurchasePanel;

    void Start()
    {
        coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();

        gemsLabel = GameObject.FindWithTag("lbl_GemsStoreMenu");
    }

    public void BtnOnClick()
    {
        if (name.Equals("btn_Back"))
        {
            Destroy(GameObject.FindWithTag("StoreMenu"));
            Resources.UnloadUnusedAssets();
            // MenuManager restarts the menu unless the previous state was CRASHED, in which case
            // only the state is changed back.
            if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				SingeltonBase<MenuManager>.Instance.StartMenu();
            }
            else
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
         
        }

        
    }

    /// <summary>
    /// Sets the ignore-ads flag and saves it at once.
    /// </summary>
    public void Removeads()
    {
        UserPrefs.isIgnoreAds = true;
        UserPrefs.Save();
    }

    public void UpdateCoinsGems()
    {
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }

}
