/*
 * Cycles the configured steering mode on click and shows its name plus a one-line hint for that
 * mode.
 */
using UnityEngine;

public class ChangeSteeringAction : ClickableGenericAction {

	public bool fwd = true; // a flag if cycling forward
	
	/// <summary>
	/// Count of SteeringMode values, used as the wrap-around modulus in both directions.
	/// </summary>
	private static int noOfSteeringModes = System.Enum.GetValues(typeof(SteeringMode)).Length;
	
	public TextMesh steeringDisplay;
	public TextMesh steeringExplanation;
	
	void Start()
	{
		base.Start();
		// Underscores become spaces, so Light_tilt displays as Light tilt.
		steeringDisplay.text = currentConfig.steeringMode.ToString().Replace("_", " ");
		SetExplanationText();
	}
	
	public override void ExecuteAction () 
	{
		
		int current_id = (int) currentConfig.steeringMode;
		
		if (fwd) {
			currentConfig.steeringMode = (SteeringMode) ( (current_id + 1) % noOfSteeringModes );
		} else {
			// From 0 going backward, adding the count first gives count minus 1 rather than a
			// negative index.
			currentConfig.steeringMode = (SteeringMode) ( (current_id - 1 + noOfSteeringModes) % noOfSteeringModes );
		}
		
		steeringDisplay.text = currentConfig.steeringMode.ToString().Replace("_", " ");
		SetExplanationText();
	}
	
	private void SetExplanationText() {
		
		switch (currentConfig.steeringMode) {
		case SteeringMode.Classic: 
			steeringExplanation.text = "Classic steer HUD buttons.";
		break;	
		
		case SteeringMode.Halves: 
			steeringExplanation.text = "Tap anywhere to turn.";
		break;
			
		case SteeringMode.Light_tilt:
			steeringExplanation.text = "Slight tilt to turn.";
		break;
		
		case SteeringMode.Strong_tilt:
			steeringExplanation.text = "Heavy tilt to turn.";
		break;
		
		// Any mode not listed above shows the Classic hint.
		default:
			steeringExplanation.text = "Classic steer HUD buttons.";
		break;
			
		}
		
		
	}
}
