/*
 * Handles texture selection on the choose screen. Start loads saved prefs and finds the
 * PlayerTextureHandler under the object tagged Player. Each button click then stores the chosen
 * ID, reapplies the texture and refreshes the buy panel of the PlayerBuyController on this object.
 */
using UnityEngine;

public class PlayerChoiceHandler : MonoBehaviour {


    private GameObject playerContainer;
    private GameObject[] players;

    [ShowOnly]public PlayerBuyController buyController;
    private PlayerTextureHandler textureHandler;

	// Use this for initialization
	void Start () {

        // Prefs are loaded first because the array size below comes from the saved unlock array.
        UserPrefs.Load();

        players = new GameObject[UserPrefs.playerUnlockArray.Length];
        buyController = GetComponent<PlayerBuyController>();
        textureHandler = GameObject.FindWithTag("Player").transform.GetComponentInChildren<PlayerTextureHandler>();
        setPlayerOnScreen();

        
    }

    public void onBtnClick(int playerNum)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        // playerID is stored before the refresh calls because setBuyPanel reads
        // UserPrefs.playerID.
        UserPrefs.playerID = playerNum;
        setPlayerOnScreen();
        buyController.setBuyPanel();

    }
    //to set player
    public void setPlayerOnScreen()
    {
        textureHandler.setTexture();
    }

}
