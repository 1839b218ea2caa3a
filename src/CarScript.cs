using UnityEngine;

/// <summary>
/// What the race cameras read of a car. Driving belongs to the race.
/// </summary>
public class CarScript : MonoBehaviour {
	public int carNumber;
	[HideInInspector]
	public Transform myCamera;
	[HideInInspector]
	public RaceStart start;
	[HideInInspector]
	public bool timewarpOn;
}
