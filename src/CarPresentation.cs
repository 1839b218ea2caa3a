using UnityEngine;

public class CarPresentation : MonoBehaviour {

	// center the car mesh horizontally around its pivot
	void Start () {
		
		MeshFilter carMesh = transform.GetComponent(typeof(MeshFilter)) as MeshFilter;
		Bounds meshBounds = carMesh.mesh.bounds;
		
		// Only x is shifted, so the car turns about its middle while keeping its height and depth.
		Vector3 offset = new Vector3((-1.0f * meshBounds.center).x, 0, 0);
		
		Vector3[] vertices = carMesh.mesh.vertices;
		for (int i=0; i<vertices.Length; i++) {
			vertices[i] += offset;
		}
		
		carMesh.mesh.vertices = vertices;
	}
	
	// keep the car spinning on the presentation stand
	void Update () {
		// Turns 20 degrees per second at any frame rate.
		transform.Rotate(Vector3.forward, 20.0f * Time.deltaTime);
	}
}
