/*
 * Shows or hides the Go, Buy and small OF buttons for the chosen car and track, and sets the
 * handling difficulty meter. SetupButtons must run first: it finds the buttons and the meter under
 * the root by name and hides Buy. Any of them may be missing, so later calls check each for null.
 * ShowCorrectButtons reads availability and lock state from Car and TrackScript.
 */
using UnityEngine;

public class ContentManagement : GenericAction {
	
	private Transform goButton, buyButton, ofButton; 
	HandlingDiffManagement diffManagementScript;
	
	public void SetupButtons() {
		goButton = transform.root.FindChild("ButtonGo");
		buyButton = transform.root.FindChild("ButtonBuy");
		ofButton = transform.root.FindChild("ButtonOFsmall");
		
		if (buyButton != null) { buyButton.gameObject.active = false; }
		
		Transform diffManager = transform.root.FindChild("CarHandlingDiffMeter");
		if (diffManager != null) {
			diffManagementScript = diffManager.GetComponent(typeof(HandlingDiffManagement)) as HandlingDiffManagement;
		} else {
			diffManagementScript = null; 
		}
	}
	
	public void ShowCorrectButtons() {
	
		// Unavailable wins over locked; Buy is offered only when the car itself is unavailable,
		// not when only the track is.
		bool notAvailable = ! (Car.isAvailable(currentConfig) && TrackScript.isAvailable(currentConfig));
		bool isBuyable = ! (Car.isAvailable(currentConfig));
		bool isLocked = Car.isLocked(currentConfig) || TrackScript.isLocked(currentConfig);
		
		if (notAvailable) {
			Debug.Log("Track/Car is NOT AVAILABLE!");
			if (goButton != null) { goButton.gameObject.active = false; }
			if (ofButton != null) { ofButton.gameObject.active = false; }
			if (buyButton != null && isBuyable) { buyButton.gameObject.active = true; }
			else if (buyButton != null) { buyButton.gameObject.active = false; }
		} else if (isLocked) {
			Debug.Log("Track/Car is LOCKED!");
			if (goButton != null) { 
				// In the tournament menu only the car's lock counts, so a locked track alone still
				// leaves Go enabled.
				if (goButton.root.name == "NewTournamentMenu" 
						&& ! Car.isLocked(currentConfig) ) {
					Debug.Log("Enabling Tournament as this car is not locked.");
					goButton.gameObject.active = true;
				} else {
					goButton.gameObject.active = false;
				}
			}
			if (ofButton != null) { ofButton.gameObject.active = false; }
			// buying locked cars isn't available as of yet 
			if (buyButton != null) { buyButton.gameObject.active = false; }
		} else {
			if (goButton != null) { goButton.gameObject.active = true; }
			if (ofButton != null) { ofButton.gameObject.active = true; }
			if (buyButton != null) { buyButton.gameObject.active = false; }
		}
	}
	
	public void AdjustHandlingDifficulty() {
		if (diffManagementScript != null) {
			// The car value is shifted down by one, so column 0 belongs to CarBrand value 1; track
			// 2 with car value 3 reads row 2, column 2.
			int handlingDiff = TrackScript.HANDLING_DIFFICULTY[(int)currentConfig.track, (int)currentConfig.car -1];
			Debug.Log("DIFF: Setting diff to " + handlingDiff);
			diffManagementScript.AdjustHandlingDifficulty(handlingDiff);
		}
	}
}
