/*
 * Scrolls a group of credit texts upward while the last credit is below y 6, fading each child as
 * it crosses two bands. OnEnable puts the group back at its start position, makes every child
 * transparent and turns colliders off, so each showing restarts.
 */
using UnityEngine;

public class CreditsScroll : MonoBehaviour {
	
	static private Color TRANSPARENT = new Color(0,0,0,0);
	private const float FADE_MARGIN = 2.0f;
	private const float UPPER_BOUND = 8.0f;
	private const float LOWER_BOUND = -4.0f;
	
	
	public Transform lastCredit;
	private Color textColor;
	
	private Vector3 origPos;
	
	void Awake() {
		origPos = transform.position;
		// Index 0 of GetComponentsInChildren is this transform itself, so the text colour comes
		// from the first child.
		textColor = transform.GetComponentsInChildren(typeof(Transform))[1].renderer.material.color; 
	}
	
	void OnEnable () {
		transform.position = origPos;
		foreach (Transform credit in transform) {
			
			credit.renderer.material.color = TRANSPARENT;
			
			BoxCollider cr_col = credit.GetComponent(typeof(BoxCollider)) as BoxCollider;
			if (cr_col) {
				cr_col.enabled = false;
			}
		}
	}
	
	void Update () {
		if (lastCredit.position.y < 6) {
			// Rises 2 units per second.
			transform.Translate(0, 2 * Time.deltaTime, 0);
			
			foreach (Transform credit in transform) {
				// Fades only in the FADE_MARGIN-wide bands below LOWER_BOUND and above UPPER_BOUND.
				if ((credit.position.y > LOWER_BOUND-FADE_MARGIN 
						&& credit.position.y < LOWER_BOUND)
					|| (credit.position.y > UPPER_BOUND 
						&& credit.position.y < UPPER_BOUND+FADE_MARGIN)) {
					
					float diff_up = credit.position.y - UPPER_BOUND;
					float diff_low = LOWER_BOUND - credit.position.y; 
					
					// The edge the credit is past gives the positive value; alpha = 1 - dif/FADE_MARGIN,
					// so 1 unit past gives 0.5.
					float dif = Mathf.Max(diff_up, diff_low);
					
					credit.renderer.material.color
						= new Color(textColor.r, textColor.g, textColor.b, 1 - dif/FADE_MARGIN);
				
					// Colliders are turned on only in the lower band; only the next OnEnable turns
					// them off again.
					if (credit.position.y < LOWER_BOUND) { 
						
						BoxCollider cr_col = credit.GetComponent(typeof(BoxCollider)) as BoxCollider;
						if (cr_col) { cr_col.enabled = true; }
					
					}	
				}
			}
		}
	}
	
	
}
