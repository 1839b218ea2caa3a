/*
 * Builds the tournament screen once on Start from currentConfig.tournament. With no tournament it
 * shows a teaser and the NEXT button. Otherwise it lists the standing as ranked names and points
 * in two text meshes and picks a heading from the phase. It also writes a bottom line about
 * winning or qualifying, and shows RESTART instead of NEXT.
 */
using UnityEngine;

public class CurrentTournamentDisplay : GenericAction {
	private TextMesh tourDisplay; // for standing
	public TextMesh tourPointsDisplay;
	public TextMesh tourLabelDisplay;
	public TextMesh tourBottomLine;
	public TextMesh nextPhaseName;
	public Transform interceptorTeaser;
	public Transform rockiesTeaser;
	public Transform buttonNext;
	public Transform buttonRestart;

	void Start() {
		base.Start();
		tourDisplay = transform.GetComponent(typeof(TextMesh)) as TextMesh;
		nextPhaseName.renderer.enabled = false;
		if(currentConfig.tournament == null) {
			tourLabelDisplay.text = "No active tournament\n\nPlease use the NEXT button\nbelow to enter the tournament.\n\nWhat's in it for me?";
			tourDisplay.text = "\n\n\n\n\nWinning the\ntournament will\nunlock the mighty\nInterceptor and\nthe marvelous\nRockies track!";
			tourBottomLine.renderer.enabled = false;
			tourPointsDisplay.renderer.enabled = false;
			interceptorTeaser.renderer.enabled = true;
			rockiesTeaser.renderer.enabled = true;
			tourDisplay.renderer.enabled = true;
			buttonRestart.renderer.enabled = false;
			buttonNext.renderer.enabled = true;
		}
		else {
			Tournament t = currentConfig.tournament;
			interceptorTeaser.renderer.enabled = false;
			rockiesTeaser.renderer.enabled = false;
			buttonRestart.renderer.enabled = true;
			buttonNext.renderer.enabled = false;
			// rank - name - points
			string leftText = string.Empty;
			string rightText = string.Empty;
			// Each entry is used as an index into drivers and results, and the rows are listed in
			// the order returned.
			int[] res = t.DriverStanding();
			if(t.phase == 0) {
				tourLabelDisplay.text = "Tournament contenders:\n";
			}
			else if(t.phase == Tournament.PHASES) { // last round finished
				tourLabelDisplay.text = "Final standing:\n";
			}
			else if(t.phase == Tournament.PHASES-1) { // about to play the last round
				tourLabelDisplay.text = "Standing before the Great Final:\n";
			}
			else {
				// Phase counts finished races, so phase 2 gives "Standing after 2 races:".
				tourLabelDisplay.text = "Standing after " + t.phase + " race" + (t.phase > 1 ? "s" : string.Empty) + ":\n";
			}
			int i=0;
			foreach(int n in res) {
				string name = t.drivers[n].name;
				// The pre-increment numbers rows from 1, and names are cut to 20 characters to
				// keep the column narrow.
				leftText += ++i + ". " + (name.Length > 20 ? name.Substring(0,20) : name) + "\n";
				rightText += t.results[n].points + "\n";
			}
			// A win is checked first, so it takes precedence over the finished and qualified
			// messages.
			if(t.PlayerWon()) {
				tourBottomLine.text = "You have won the Tournament!";
			}
			else if(t.phase == Tournament.PHASES) {
				tourBottomLine.text = "The Tournament is finished.";
			}
			else if(t.phase == 0) {
				tourBottomLine.text = "The first phase is:";
				nextPhaseName.text = "Dockyard";
				nextPhaseName.renderer.enabled = true;
			}
			else {
				tourBottomLine.text = "You have" + (t.PlayerQualified() ? " " : " not ") + "qualified\nto the next phase";
				if(t.PlayerQualified()) {
					tourBottomLine.text += ":";
					// Since phase counts finished races, TOUR_TRACKS[phase] is the track of the
					// next phase.
					nextPhaseName.text = Tournament.TOUR_TRACKS[t.phase].ToString();
					nextPhaseName.renderer.enabled = true;
			}
				else {
					tourBottomLine.text += ".";
				}
			}
			tourDisplay.text = leftText;
			tourPointsDisplay.text = rightText;
			float width = tourDisplay.renderer.bounds.size.x; // naive autoscaling
			// A width of 12.5 scales x by 0.8, bringing the standing text back to 10 units wide.
			if(width > 10.0f) {
				tourDisplay.transform.localScale = Vector3.Scale(tourDisplay.transform.localScale, new Vector3(10.0f/width,1,1));
			}
		}
	}
}
