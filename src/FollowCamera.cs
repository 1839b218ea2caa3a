/*
 * Chase camera that trails beside the car, widens its field of view with speed, and switches to
 * the base-class orbit while spectating.
 */
using UnityEngine;

public class FollowCamera : CarCameraBase{
	[HideInInspector]
	public Vector3 currentDir,prevDir = new Vector3();
	
	private float prevFOV;
 	
	float distance = 4f;
	
	new void Awake() {
		base.Awake();
		height = 10f;
	}
	
	public override Vector3 GetInitialPosition() {
		return target.position + Vector3.up * height - target.right*6;
	}
	
	public void FixedUpdate() {
		if(!isSpectating){
			// Eases the trailing direction toward the car's right axis. prevDir starts at zero, so
			// the offset grows in over the first steps.
			currentDir = Vector3.Lerp(prevDir,target.right,3f*Time.deltaTime);
			prevDir = currentDir;
		}
	}
	
	public void LateUpdate() {
		if(!isSpectating){
			prevFOV = camera.fieldOfView;
			// Speeds from 0 to 20 map to 30 to 70 degrees, so at 10 units/s the target is 50.
			float speedPercentage = Mathf.Clamp01(target.rigidbody.velocity.magnitude/20f);
	        float myFieldOfView = Mathf.Lerp(30f,70f,speedPercentage);
			
			if(targetScript.timewarpOn)
				myFieldOfView = 80f;
			
	        float lerpFOV = Mathf.Lerp(prevFOV, myFieldOfView, 3f*Time.deltaTime);
	        camera.fieldOfView = lerpFOV;
			
			Vector3 targetPosition = target.position + Vector3.up*height;
			Vector3 newPosition = targetPosition - currentDir * distance;
			// Keeps the camera exactly height above the car, whatever vertical part currentDir
			// has.
			newPosition.y = targetPosition.y;
			this.transform.position = newPosition - target.right*6;
			this.transform.LookAt(target.position + target.right*2);
			//if ss cameras, rotate to obtain a wide view of the battle.
			if(rotateSSCameras){ 
				this.transform.Rotate(Vector3.forward, ssRotation);
			}

		} else {
			Spectate();
		}                    
	}
}
