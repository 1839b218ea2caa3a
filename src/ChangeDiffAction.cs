/*
 * Cycles the difficulty on click, forward or back depending on fwd, and refreshes both the level
 * name and a two-line summary of its rules.
 */
using UnityEngine;

public class ChangeDiffAction : ClickableGenericAction {

	public bool fwd = true; // a flag if cycling forward
	
	/// <summary>
	/// Computed once from the Difficulty enum and shared by all instances as the wrap modulus.
	/// </summary>
	private static int noOfDiffLevels = System.Enum.GetValues(typeof(Difficulty)).Length; 
	
	public TextMesh diffDisplay;
	public TextMesh diffExplanation;
	
	void Start()
	{
		base.Start();
		diffDisplay.text = currentConfig.difficulty.ToString();
		SetExplanationText();
	}
	
	public override void ExecuteAction () 
	{
		
		int current_id = (int) currentConfig.difficulty;
		
		if (fwd) {
			currentConfig.difficulty = (Difficulty) ( (current_id + 1) % noOfDiffLevels );
		} else {
			// From level 0 with three levels, (0-1+3)%3 = 2, so stepping back wraps to the last
			// level.
			currentConfig.difficulty = (Difficulty) ( (current_id - 1 + noOfDiffLevels) % noOfDiffLevels );
		}
		
		diffDisplay.text = currentConfig.difficulty.ToString();
		
		SetExplanationText();
	}
	
	/// <summary>
	/// Called from Start and after every change so the summary always matches the current level.
	/// </summary>
	private void SetExplanationText() {
		// Any level other than Easy or Medium gets the hard text.
		if (currentConfig.difficulty == Difficulty.Easy) {
			diffExplanation.text = "No drift. Repositioning.\nNo obstacles. Bounds help.";
		} else if (currentConfig.difficulty == Difficulty.Medium) {
			diffExplanation.text = "Light drift. Repositioning.\nOne obstacle. Bounds help.";
		} else { // hard
			diffExplanation.text = "Full drift. No repositioning.\nObstacles. Bounds don't help.";
		}
	}
}
