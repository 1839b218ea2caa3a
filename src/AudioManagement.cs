/*
 * Drives two sliders, music and effects, each made of a touch collider and a bar mesh stretched to
 * show the level. Start finds the four children by name and sizes both bars from the saved config.
 * Each frame, a touch that has just begun is raycast against the music collider first, then the
 * effects collider. The hit's x position becomes a ratio that goes to the audio output, the shared
 * config and the matching bar.
 */
using UnityEngine;

public class AudioManagement : GenericAction {
	
	/// <summary>
	/// Ratios under this snap to zero, so a touch within 8% of a collider's max-x edge mutes fully.
	/// </summary>
	static float OFF_MARGIN = 0.08f;
	private Transform musicVolumeBar, fxVolumeBar;
	private BoxCollider musicCollider, fxCollider;
	
	void Start()
	{
		base.Start();
		
		// get transform
		musicVolumeBar = transform.FindChild("MusicVolumeBar");
		musicCollider = transform.FindChild("MusicVolumeCollider").GetComponent(typeof(BoxCollider)) as BoxCollider;
		fxVolumeBar = transform.FindChild("FXVolumeBar");
		fxCollider = transform.FindChild("FXVolumeCollider").GetComponent(typeof(BoxCollider)) as BoxCollider;
		
		// place them in the right place
		SetToRatio(musicVolumeBar, musicCollider, currentConfig.musicVolume);
		SetToRatio(fxVolumeBar, fxCollider, currentConfig.fxVolume);
		
	}
	
	void Update()
	{
		
		// touch control
		
		bool touchEnded = false;
		bool touchMoving = false;
		
		Vector3 point = Vector3.zero;

		// Only the first touch is read, and only in the frame it begins, so a drag does not move
		// the slider.
		if (Input.touches.Length > 0) {
			Touch[] myTouches = Input.touches;
			TouchPhase state = myTouches[0].phase;
			
			if (state == TouchPhase.Began) {
				
				point = myTouches[0].position;
				touchMoving = true;
				
			} else if (state == TouchPhase.Ended) {
				
				touchEnded = true;
				
			}		
		}
		
		RaycastHit hit;
		if (touchMoving && musicCollider.Raycast( 
				Camera.main.ScreenPointToRay(point), 
				out hit, 
				Mathf.Infinity )) 
		{			
			
			float max = musicCollider.bounds.max.x;
			// Measured from the max-x edge: a hit there gives 0 and a hit at min x gives 1; width
			// 2 with a hit 0.5 from max gives 0.25.
			float ratio = (max - hit.point.x) / musicCollider.bounds.size.x;
			
			if (ratio < OFF_MARGIN) { ratio = 0; }
			
			Camera.main.audio.volume = ratio;
			currentConfig.musicVolume = ratio;
			
			SetToRatio(musicVolumeBar, musicCollider, ratio);
			
		} else if (touchMoving && fxCollider.Raycast( 
				Camera.main.ScreenPointToRay(point), 
				out hit, 
				Mathf.Infinity )) 
		{		
			
			float max = fxCollider.bounds.max.x;
			float ratio = (max - hit.point.x) / fxCollider.bounds.size.x;
			
			if (ratio < OFF_MARGIN) { ratio = 0; }
			
			AudioListener.volume = ratio;
			currentConfig.fxVolume = ratio;
			
			SetToRatio(fxVolumeBar, fxCollider, ratio);
			
			transform.audio.Play();
			
		}
		
	} 
	
	private void SetToRatio(Transform bar, BoxCollider col, float ratio) {
		
		MeshFilter volumeMesh = bar.GetComponent(typeof(MeshFilter)) as MeshFilter;
		
		// Converts the wanted world width into mesh units by dividing by the bar's local x scale.
		float scale_ratio = (col.bounds.size.x * ratio) / bar.localScale.x;
		
		Vector3[] vertices = volumeMesh.mesh.vertices;
		
		// Vertex 0 stays fixed; vertices 1 and 3 are placed scale_ratio toward negative x from it.
		vertices[1].x = vertices[0].x - scale_ratio;
		vertices[3].x = vertices[0].x - scale_ratio;
		
		volumeMesh.mesh.vertices = vertices;
		volumeMesh.mesh.RecalculateBounds();
		
		Vector2[] uv = volumeMesh.mesh.uv;
		
		// Runs from 0.4 at ratio 0 to 1.0 at ratio 1; ratio 0.5 gives 0.7.
		uv[1].x = 0.4f + 0.6f * ratio;
		uv[3].x = 0.4f + 0.6f * ratio;
		
		volumeMesh.mesh.uv = uv;
		
	}
}
