using UnityEngine;

public class HandlingDiffManagement : MonoBehaviour {
	
	public Transform[] diffLevelBars;
	
	public void AdjustHandlingDifficulty(int diffFactor) {
		
		for (int i=0; i<diffLevelBars.Length; i++) {
			
			// enable bars which correspond to difficulty for this level
			if (i < diffFactor) { 
				diffLevelBars[i].renderer.enabled = true; 
			} else {
				diffLevelBars[i].renderer.enabled = false;
			}
			
		}
		
	}
}
