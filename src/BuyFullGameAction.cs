using UnityEngine;

public class BuyFullGameAction : ClickableGenericAction {
	
	public override void ExecuteAction()
	{
		Application.OpenURL( "market://details?id=pl.brasavo.cardust.full" );
		
		
	}
}
