/*
 * Cycles the configured car physics mode forward or backward on click and shows its name.
 */
using UnityEngine;

public class ChangeCarPhysicsModeAction : ClickableGenericAction {

	public bool fwd = true;
	
	private static int noOfCarPhysicsModes = System.Enum.GetValues(typeof(CarPhysicsMode)).Length; // there are only a few car physics modes
	
	public TextMesh carPhysicsDisplay;

	void Start()
	{
		base.Start();
		carPhysicsDisplay.text = currentConfig.carPhysicsMode.ToString();
	}
	
	public override void ExecuteAction () 
	{
		
		int current_id = (int) currentConfig.carPhysicsMode;
		
		if (fwd) {
			currentConfig.carPhysicsMode = (CarPhysicsMode) ( (current_id + 1) % noOfCarPhysicsModes );
		} else {
			// Adding the count first keeps the result non-negative: from 0 with 3 modes, (0-1+3)%3
			// = 2. The cast matches the enum only if its values run 0 to count minus 1.
			currentConfig.carPhysicsMode = (CarPhysicsMode) ( (current_id - 1 + noOfCarPhysicsModes) % noOfCarPhysicsModes );
		}
		
		carPhysicsDisplay.text = currentConfig.carPhysicsMode.ToString();
	}
}
