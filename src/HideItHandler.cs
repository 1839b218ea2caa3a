/*
 * Hides this object by turning off its renderer; the object itself stays active.
 */
using UnityEngine;

public class HideItHandler : MonoBehaviour {

	public void HideMe() {
		transform.renderer.enabled = false;
	}
}
