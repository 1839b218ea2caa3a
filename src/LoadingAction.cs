/*
 * Loads the race scene for the configured track, or in tournament mode for the track of the
 * current tournament phase.
 */
using UnityEngine;

public class LoadingAction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		GameObject ccHolder = GameObject.Find("CurrentConfigHolder");
		CurrentConfig current = ccHolder.GetComponent(typeof(CurrentConfig)) as CurrentConfig;
		
		if (current.gameMode == GameMode.Tournament) {
			Application.LoadLevel(TrackScript.getTrackName(Tournament.TOUR_TRACKS[current.tournament.phase]));
			// Without this return, the free-mode load below would also run.
			return;
		}
			
		Application.LoadLevel(TrackScript.getTrackName(current.track));
	}
}
