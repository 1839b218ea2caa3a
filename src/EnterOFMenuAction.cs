/*
 * On click, starts a once-a-second status check that shifts to the target menu if its ready flag
 * is set, and cancels the repeat after more than 20 checks.
 */
using UnityEngine;

public class EnterOFMenuAction : MenuShiftAction {
	
	private int callCounter;
	
	public override void ExecuteAction()
	{
		Debug.Log("CarDust ScoreloopAction: running SL init/login code");
		callCounter = 0;
		InvokeRepeating("CheckSocialStatus", 1f, 1f);
	}
	
	public void CheckSocialStatus() {	
		
		bool slInitialized = false;
		// if its all set - let the player play with the menu
		Debug.Log( " --- ScoreloopAction Check Status counter: " + callCounter + " SL initialized: " + slInitialized); 
		if (slInitialized) {
			Debug.Log(" --- ScoreloopAction Check Status OK, shifting to SL menu");
			StartShifting(transform.root, targetMenu, mode);
			CancelInvoke("CheckSocialStatus");
		}
		callCounter++;
		// The counter passes 20 on the 21st call, about 21 seconds after the click given the
		// 1-second start delay.
		if (callCounter > 20) { CancelInvoke("CheckSocialStatus"); }
	}
}
