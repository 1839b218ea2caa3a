/*
 * Camera base for following a car: Awake records the terrain layer mask and disables the
 * component, and SetAsTarget binds the car, registers this camera on the car's script and
 * re-enables it. Subclasses supply the initial pose and per-frame motion, and in spectacle mode
 * they can call Spectate to orbit the car.
 */
using UnityEngine;
using System;

public class CarCameraBase : MonoBehaviour {
	// All of our camera types.
	[HideInInspector]
	public static Type[] CAMERA_TYPES = {typeof(BirdCamera), typeof(IsoCamera), typeof(FollowCamera), typeof(DriverCamera)};
	
	[HideInInspector]
	public Transform target; // this is the CAR's transform, not the camera's transform
	[HideInInspector]
	public CarScript targetScript;
	
	protected float height = 30f;
	
	// Spectacle variables.
	private static float SPECTACLE_HEIGHT = 15f;
	private static float SPECTACLE_BIAS = 7.5f;
	RaycastHit hit = new RaycastHit();
	
	protected bool rotateSSCameras; // if cars have split screen, we rotate their cameras.
	protected float ssRotation;
	int terrainLayerMask;
	
	protected void Awake(){
		terrainLayerMask = 1 << LayerMask.NameToLayer("Terrain");
		// Stays disabled until SetAsTarget supplies a target, because the update code dereferences
		// target.
		enabled = false;
	}
	
	public void SetAsTarget(Transform t, CarScript tCS, float ssRot = 0f) {
		Debug.Log("Cam " + name + " set as target " + t.name + " at pos " + tCS.carNumber);
		target = t;
		targetScript = tCS;
		targetScript.myCamera = transform;
		rotateSSCameras = targetScript.start.currentConfig.multiplayerMode == MultiplayerMode.SplitScreen;
		ssRotation = ssRot;
		enabled = true;
		Debug.Log("Camera " + this);
	}
	
	protected bool isSpectating;
	public void SetSpectacle(bool toSpect) {
		if(toSpect){
			Debug.Log("Setting camera to spectacle mode.");
			// Jumps 15 units above and 7.5 behind the car along world Z, and Spectate then pulls
			// it onto its orbit.
			Vector3 newPos= target.position + Vector3.up*SPECTACLE_HEIGHT - Vector3.forward*SPECTACLE_BIAS;
			this.transform.position = newPos;
		}
		isSpectating = toSpect;
	}
	
	void TurnOnSpectacle(){
		SetSpectacle(true);
	}
	
	public void SetSpectacleWithDelay(float delayInSeconds){
		Debug.Log("Setting camera to spectacle mode in " + delayInSeconds + " seconds.");
		Invoke("TurnOnSpectacle", delayInSeconds);
	}
	
	public virtual Vector3 GetInitialPosition() {
		return target.position + Vector3.up * height;
	}
	
	public virtual Quaternion GetInitialRotation() {
		// Aims at a point 2 units to the car's right and uses the car's right axis as the camera's
		// up.
		Vector3 lookAt = target.position + target.right*2f - GetInitialPosition();
		return Quaternion.LookRotation(lookAt,target.right);
	}
	
	public void Spectate() {
		float rotationspeed = 20f;
		// At a near-zero time scale, deltaTime shrinks as well, so the speed is boosted to keep
		// the orbit moving.
		if(Time.timeScale < .1f)
			rotationspeed *= 150000;
		Ray camRay = new Ray(target.position, transform.position - target.position);
		// Keeps the camera 21 units from the car along its current bearing, or at the terrain hit
		// if terrain is closer.
		if(Physics.Raycast(camRay, out hit, 21, terrainLayerMask)) {
			transform.position = hit.point;
		} else {
			transform.position = camRay.GetPoint(21);
		}
		transform.RotateAround(target.position, Vector3.up, rotationspeed*Time.deltaTime);
		transform.LookAt(target.position);
	}
}
