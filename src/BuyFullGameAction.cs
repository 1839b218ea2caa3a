/*
 * Opens the purchase URL held by CurrentConfig when clicked.
 */
using UnityEngine;

public class BuyFullGameAction : ClickableGenericAction {
	
	public override void ExecuteAction()
	{
		Application.OpenURL( CurrentConfig.BUY_URL );
		
		
	}
}
