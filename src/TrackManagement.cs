using UnityEngine;

/// <summary>
/// Garage track screen, the track twin of CarManagement: shows the chosen track and its record for the
/// chosen car and difficulty.
/// </summary>
public class TrackManagement : ContentManagement {

	void OnEnable() {
		// As in CarManagement, Start runs here first, since OnEnable comes before Start.
		Start();
		SetupButtons();
		ShowCorrectTrack();
		ShowTrackRecordDisplay();
		ShowCorrectButtons();
		AdjustHandlingDifficulty();
	}

	public void ShowCorrectTrack() {
		foreach(Transform track in transform.FindChild("TrackModels")) {
			track.renderer.enabled = (track.name == currentConfig.track.ToString());
		}
	}

	// A record belongs to a track, a car and a difficulty; 0 means none is stored.
	public void ShowTrackRecordDisplay() {
		TextMesh recordText = transform.FindChild("TrackRecord").GetComponent(typeof(TextMesh)) as TextMesh;
		float record = currentConfig.LoadTopTime();
		recordText.text = (record > 0 ? "Record: " + record.ToString("0.00") + " s" : "No record yet");
	}
}
