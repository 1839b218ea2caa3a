/*
 * Drives a car selection screen from the shared currentConfig. Each time the object is enabled it
 * shows only the selected car's model and plate. It swaps in a ghost material when the car is
 * unavailable or locked, and fills either the stat texts or an access message. Car.isAvailable and
 * Car.isLocked decide both the look and the texts, so the two Show methods agree for the same
 * config.
 */
using UnityEngine;

public class CarManagement : ContentManagement {
	public Material[] ghostMaterials;

	void OnEnable() {
		Start();
		SetupButtons(); // must come before ShowCorrectButtons() (not in ContentManagement)
		ShowCorrectCar();
		ShowCarProperties();
		ShowCorrectButtons();
	}
		

	public void ShowCorrectCar() {
		foreach(Transform car in transform.FindChild("CarModels")) {
			// A model is matched by its child name against the enum name of the selected car, and
			// every other model is hidden.
			if(car.name == currentConfig.car.ToString()) {
				car.renderer.enabled = true;
				if(!Car.isAvailable(currentConfig)) {
					// Ghost materials are indexed by the CarBrand value minus one, so a brand
					// whose value is 3 uses ghostMaterials[2].
					car.renderer.material = ghostMaterials[((int) System.Enum.Parse(typeof(CarBrand), car.name))-1];
				}
				else if(Car.isLocked(currentConfig)) {
					car.renderer.material = ghostMaterials[((int) System.Enum.Parse(typeof(CarBrand), car.name))-1];
				}
			}
			else {
				car.renderer.enabled = false;
			}
		}
		foreach(Transform plate in transform.FindChild("CarPlates")) {
			plate.renderer.enabled = (plate.name == ("Plate" + currentConfig.car.ToString()));
		}
	}

	public void ShowCarProperties() {
		bool isLocked = Car.isLocked(currentConfig);
		bool isUnavailable = !Car.isAvailable(currentConfig);
		if(transform.FindChild("CarProperties")) {
			// Children are matched by name, so unknown names are skipped, and nothing happens if
			// there is no CarProperties child.
			foreach(Transform flatText in transform.FindChild("CarProperties")) {
				TextMesh flatTextMesh = flatText.GetComponent(typeof(TextMesh)) as TextMesh;
				switch(flatText.name) {
				// Each stat is written and then blanked when the car is locked or unavailable, so
				// no stats show for a car the player cannot use.
				case "PropMassText":
					flatTextMesh.text = ("Mass: " + Car.getMassProperty(currentConfig.car));
					if(isLocked || isUnavailable) {
						flatTextMesh.text = string.Empty;
					}
					break;
				case "PropPowerText":
					flatTextMesh.text = ("Power: " + Car.getPowerProperty(currentConfig.car));
					if(isLocked || isUnavailable) {
						flatTextMesh.text = string.Empty;
					}
					break;
				case "PropGripText":
					flatTextMesh.text = ("Grip: " + Car.getGripProperty(currentConfig.car));
					if(isLocked || isUnavailable) {
						flatTextMesh.text = string.Empty;
					}
					break;
				case "PropTopSpeedText":
					flatTextMesh.text = ("Top speed: " + Car.getTopSpeedProperty(currentConfig.car));
					if(isLocked || isUnavailable) {
						flatTextMesh.text = string.Empty;
					}
					break;
				case "UnaccessibleText":
					if(!isLocked && !isUnavailable) {
						flatTextMesh.text = string.Empty;
					}
					else if(isLocked && isUnavailable) {
						flatTextMesh.text = "This car is not available. Purchase\nthe full game and win\nthe Tournament to get it.";
					}
					else if(isLocked) {
						flatTextMesh.text = "This car is currently locked.\nWin the Tournament to unlock it.";
					}
					else if(isUnavailable) {
						flatTextMesh.text = "This car is not available.\nPurchase the full game to get it.";
					}
					break;
				}
			}
		}
	}
}
