using UnityEngine;

/// <summary>
/// The race scene's start: puts the camera kind chosen in the options on the main camera and aims it
/// at the player's car.
/// </summary>
public class RaceStart : GenericAction {
	public CarScript playerCar;

	void Start() {
		base.Start();
		CarCameraBase carCamera = Camera.main.gameObject.AddComponent(CarCameraBase.CAMERA_TYPES[(int)currentConfig.cameraType]) as CarCameraBase;
		// The camera reads the race's config through the car's start.
		playerCar.start = this;
		carCamera.SetAsTarget(playerCar.transform, playerCar);
		carCamera.transform.position = carCamera.GetInitialPosition();
		carCamera.transform.rotation = carCamera.GetInitialRotation();
	}
}
