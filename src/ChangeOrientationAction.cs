/*
 * Toggles the configured screen orientation between portrait and left landscape on click and shows
 * the result.
 */
using UnityEngine;

public class ChangeOrientationAction : ClickableGenericAction {

	private static int noOfSteeringModes = System.Enum.GetValues(typeof(SteeringMode)).Length;
	
	public TextMesh orientationDisplay;
	
	void Start()
	{
		base.Start();
		orientationDisplay.text = currentConfig.orientation.ToString();
	}
	
	public override void ExecuteAction () 
	{
		
		// Every value other than Portrait, not only LandscapeLeft, switches back to Portrait.
		if (currentConfig.orientation == ScreenOrientation.Portrait) {
			currentConfig.orientation = ScreenOrientation.LandscapeLeft;
		} else {
			currentConfig.orientation = ScreenOrientation.Portrait;
		}
		
		orientationDisplay.text = currentConfig.orientation.ToString();
	}
}
