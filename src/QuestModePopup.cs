/*
 * Closes the popup by destroying its own object when OK is pressed.
 */
using UnityEngine;

public class QuestModePopup : MonoBehaviour
{
    public void ButtonOk()
    {
        Destroy(gameObject);
    }
}
