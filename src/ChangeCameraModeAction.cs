/*
 * Cycles the camera type stored in currentConfig one step forward or back, wrapping at both ends,
 * and refreshes the mode name and its one-line explanation.
 */
using UnityEngine;

public class ChangeCameraModeAction : ClickableGenericAction {
	public TextMesh cameraDisplay;
	public TextMesh cameraExplanation;
	public bool fwd = true;
	private static int noOfCameraModes = System.Enum.GetValues(typeof(CameraType)).Length;

	void Start() {
		base.Start();
		cameraDisplay.text = currentConfig.cameraType.ToString();
		SetExplanationText();
	}

	public override void ExecuteAction() {
		int camIndex = ((int) currentConfig.cameraType);
		// C# modulo may return negative values, hence adding noOfCameraModes before taking modulo
		if(fwd) {
			currentConfig.cameraType = (CameraType) ((camIndex+1) % noOfCameraModes);
		}
		else {
			// Stepping back from index 0 gives (0-1+N)%N = N-1, the last mode; both casts rely on
			// CameraType values running from 0 to N-1.
			currentConfig.cameraType = (CameraType) ((camIndex-1+noOfCameraModes) % noOfCameraModes);
		}
		cameraDisplay.text = currentConfig.cameraType.ToString();
		SetExplanationText();
	}

	private void SetExplanationText() {
		switch(currentConfig.cameraType) {
		case CameraType.Bird:
			cameraExplanation.text = "Bird eye (top down) view.";
			break;
		case CameraType.Follow:
			cameraExplanation.text = "Chopper chasing the car.";
			break;
		case CameraType.Iso:
			cameraExplanation.text = "TV chopper footage.";
			break;
		// Any other mode falls back to the Bird text.
		default:
			cameraExplanation.text = "Bird eye (top down) view.";
			break;
		}
	}
}
