/*
 * Steps the configured lap count up or down on click, wrapping within 1 to MAX_LAPS_NUMBER.
 */
using UnityEngine;

public class LapsNumberAction : ClickableGenericAction {

	public bool fwd = true;

	public override void ExecuteAction () 
	{
		    // cycle through different number of laps
			if (fwd) {
				// With a maximum of 5, 5%5+1 gives 1 and 3%5+1 gives 4.
				currentConfig.lapsNumber = ( (currentConfig.lapsNumber) % CurrentConfig.MAX_LAPS_NUMBER + 1);
			} else {
				currentConfig.lapsNumber--;
				if (currentConfig.lapsNumber == 0) {
					currentConfig.lapsNumber = CurrentConfig.MAX_LAPS_NUMBER;
				}
			}
	}
}
