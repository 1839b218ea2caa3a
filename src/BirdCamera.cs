using UnityEngine;

/// <summary>
/// Bird eye (top down) view: keeps the initial pose over the moving car.
/// </summary>
public class BirdCamera : CarCameraBase {

	public void LateUpdate() {
		if(!isSpectating) {
			transform.position = GetInitialPosition();
			transform.rotation = GetInitialRotation();
		} else {
			Spectate();
		}
	}
}
