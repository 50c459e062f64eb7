/*
 * Serves several buttons of the player-selection menu, each telling its role by its object name.
 * Start points the canvas at the main camera and finds the labels, bar panels and the unlock and
 * lock canvas groups by tag or name. It takes the ReferenceScript from an existing Referrer object
 * or from a fresh copy loaded from Resources, then calls SetStats for the saved player. BtnOnClick
 * then plays, goes back, opens the store or plays a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlayerSelectionListener : MonoBehaviour
{
    GameObject moreGamesLabel;
    GameObject levelLabel;
    GameObject coinsLabel;
    GameObject[] lionsArray;
    CanvasGroup unlockCG;
    CanvasGroup lockCG;

	GameObject healthBarPanel;
	GameObject attackBarPanel;
	GameObject wolfPrice;
	GameObject wolfName;
	GameObject wolfDesc;
	GameObject unlockBtn;
    ReferenceScript references;
    static bool isDisable = false;

    void Start()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;

        // An instance on btn_Unlock starts with that button hidden and ignoring clicks; SetStats
        // then sets it from the unlock state.
        if (name.Equals("btn_Unlock"))
        {
            unlockCG = GetComponent<CanvasGroup>();
            unlockCG.alpha = 0;
            unlockCG.interactable = false;
            unlockCG.blocksRaycasts = false;
        }
        coinsLabel = GameObject.FindWithTag("lbl_CoinsSelectionMenu");
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();

		attackBarPanel = GameObject.Find ("AttackBarPanel");
		healthBarPanel = GameObject.Find ("HealthBarPanel");
		unlockBtn = GameObject.Find ("btn_Unlock");
		wolfPrice = GameObject.FindWithTag ("lbl_WolfPrice");
		wolfName = GameObject.FindWithTag ("WolfName");
		wolfDesc = GameObject.FindWithTag ("lbl_WolfDescription");

		// The Referrer is created from Resources only when no tagged one exists in the scene, so
		// an existing one is reused.
		if (GameObject.FindWithTag ("Referrer") == null)
		{
			GameObject referrer = (GameObject)Instantiate(Resources.Load("Referrer"));
			references = referrer.GetComponent<ReferenceScript>();
		}
		else
		{
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}


        unlockCG = unlockBtn.GetComponent<CanvasGroup>();
        lockCG = GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>();


        SetStats(UserPrefs.playerID);
    }

    public void BtnOnClick()
    {
      
        Debug.Log(this);
        if (name.Equals("btn_Play"))
        {
            // Play does nothing while the selected player is locked.
            if(!UserPrefs.playerUnlockArray[UserPrefs.playerID]){
                return;
            }
            SingeltonBase<GAManager>.Instance.LogDesignEvent    ("PlayerSelection:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
        }
        else if (name.Equals("btn_Back"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();
           
        }
        else if (name.Equals("btn_Store"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Store");
            // Store destroys the selection menu and frees unused assets before entering the STORE
            // state.
            Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
           
        else if (name.Equals("btn_Unlock"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        }

    }

    void PurchasePackage(int requiredCoins)
    {
       
    }

    /// <summary>
    /// A locked index shows both overlays and lets them take clicks; an unlocked one hides them and
    /// turns clicks off. The index must be within playerUnlockArray.
    /// </summary>
    public void SetStats(int index)
    {
        if (UserPrefs.playerUnlockArray[index])
        {
            unlockCG.alpha = 0f;
            unlockCG.interactable = false;
            unlockCG.blocksRaycasts = false;

            lockCG.alpha = 0f;
            lockCG.interactable = false;
            lockCG.blocksRaycasts = false;
        }
            
        else
        {
            unlockCG.alpha = 1f;
            unlockCG.interactable = true;
            unlockCG.blocksRaycasts = true;

            lockCG.alpha = 1f;
            lockCG.interactable = true;
            lockCG.blocksRaycasts = true;
        }

        // Bars are named with suffixes 1 to 10. Each bar in both panels gets the sprite
        // ReferenceScript returns for "disable", whatever the index.
        for (int i = 1; i <= 10; i++)
        {
            GameObject attackBar = attackBarPanel.transform.Find("WolfAttackbar_" + i.ToString()).gameObject;
            attackBar.GetComponent<Image>().sprite = references.GetSprite("disable");
        }
        for (int i = 1; i <= 10; i++)
        {
            GameObject healthBar = healthBarPanel.transform.Find("WolfHealthbar_" + i.ToString()).gameObject;
            healthBar.GetComponent<Image>().sprite = references.GetSprite("disable");
        }
    }

    void UpdateCoins()
    {
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }
}
