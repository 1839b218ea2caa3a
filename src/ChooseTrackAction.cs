/*
 * Steps the selected track through the fixed order in TRACK_CYCLE in either direction. It then
 * asks the parent TrackManagement to redraw the track, its record display and the buttons, and to
 * adjust the handling difficulty.
 */
using UnityEngine;

public class ChooseTrackAction : ClickableGenericAction {
	private TrackManagement trackManagementScript;
	public bool fwd = true;
	private static Track[] TRACK_CYCLE = {Track.Dockyard, Track.Blight, Track.Canyon, Track.Factory, Track.Depot, Track.Rockies};
	private int getCycleIndex {
		get {
			// A track that is not in TRACK_CYCLE counts as index 0.
			for(int i=0; i < TRACK_CYCLE.Length; i++) {
				if(TRACK_CYCLE[i] == currentConfig.track) {
					return i;
				}
			}
			return 0;
		}
	}

	void Awake() {
		trackManagementScript = transform.parent.GetComponent(typeof(TrackManagement)) as TrackManagement;
	}

	public override void ExecuteAction() {
		// C# modulo may return negative values, hence adding number of tracks before taking modulo
		int numTracks = System.Enum.GetValues(typeof(Track)).Length;
		if(fwd) {
			// With a count of six, going forward from Rockies at index 5 gives (5+1)%6 = 0,
			// Dockyard.
			currentConfig.track = TRACK_CYCLE[(getCycleIndex+1) % numTracks];
		}
		else {
			currentConfig.track = TRACK_CYCLE[(getCycleIndex-1+numTracks) % numTracks];
		}
		trackManagementScript.ShowCorrectTrack();
		trackManagementScript.ShowTrackRecordDisplay();
		trackManagementScript.ShowCorrectButtons();
		trackManagementScript.AdjustHandlingDifficulty();
	}
}
