/*
 * On click, steps the configured car through a fixed brand order. It then has the parent's car
 * manager refresh models, stats, buttons and the handling meter. If a FreeChooseTrack object
 * exists under the root, its track manager also refreshes the track and its record.
 */
using UnityEngine;


//////////////////////////////////////////////////////////////////
///////////      CHOOSE CAR ACTION     ///////////////////////////
//////////////////////////////////////////////////////////////////

public class ChooseCarAction : ClickableGenericAction {
	
	public bool fwd = true;
	
	private CarManagement carManagementScript;
	private TrackManagement trackManagementScript;
	
	/// <summary>
	/// The position in this array, not the enum value, decides which car comes next or before.
	/// </summary>
	private static CarBrand[] CAR_BRAND_CYCLE =  { CarBrand.Pickup, 
													CarBrand.Beetle, 
													CarBrand.Ratcar, 
													CarBrand.Cadillac, 
													CarBrand.Bun, 
													CarBrand.Interceptor };
	
	/// <summary>
	/// Linear search for the current car; a car not in the cycle is treated as index 0.
	/// </summary>
	private int getCycleIndex {
		get {
			for (int i=0; i<CAR_BRAND_CYCLE.Length; i++) {
				if (CAR_BRAND_CYCLE[i] == currentConfig.car) {
					return i; 
				}
			}
			return 0;
		}
	}
		
	void Awake()
	{
		// get a reference to CarManagement.cs
		carManagementScript = transform.parent.GetComponent(typeof(CarManagement)) as CarManagement;
		
		Transform fscRoot = transform.root.FindChild("FreeChooseTrack"); 
		if (fscRoot != null) {
			trackManagementScript = fscRoot.GetComponent(typeof(TrackManagement)) as TrackManagement;
		}
	}
	

	public override void ExecuteAction() 
	{
		// The wrap uses the CarBrand value count, which fits the cycle only while the enum has
		// exactly these six members.
		int NO_CARS = System.Enum.GetValues(typeof(CarBrand)).Length;
		
		if (fwd) {
			currentConfig.car = CAR_BRAND_CYCLE[(getCycleIndex + 1) % NO_CARS];
		} else {
			currentConfig.car = CAR_BRAND_CYCLE[((getCycleIndex - 1 + NO_CARS) % NO_CARS)];
		}
		
		carManagementScript.ShowCorrectCar();
		carManagementScript.ShowCarProperties();
		
		// Only menus containing FreeChooseTrack have a track manager to refresh.
		if (trackManagementScript != null) {
				trackManagementScript.ShowCorrectTrack();
				trackManagementScript.ShowTrackRecordDisplay();
		}
		
		carManagementScript.ShowCorrectButtons();
		carManagementScript.AdjustHandlingDifficulty();
	}
}
