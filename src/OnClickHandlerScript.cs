/*
 * Forwards a clicked object to a SubMenusListener that this component creates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickHandlerScript : MonoBehaviour
{	
	SubMenusListener sml = new SubMenusListener();
	
	public void OnClick(GameObject obj)
	{
		sml.myOnClick(obj);
	}
	
}
