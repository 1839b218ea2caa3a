using UnityEngine;

/// <summary>
/// A menu button: a Fire1 press that hits its own enabled collider tints it, plays the click sound and
/// runs ExecuteAction; a release anywhere gives the colour back.
/// </summary>
public abstract class ClickableGenericAction : GenericAction {
	static Color HIT_COLOR = new Color(0.7f,0.7f,0.7f,1f);
	/// <summary>
	/// This starts as HIT_COLOR, so a release before any press leaves the colour alone.
	/// </summary>
	Color colorBuffer = HIT_COLOR;

	public abstract void ExecuteAction();

	protected void Update () {
		RaycastHit hit;
		if (Input.GetButtonDown ("Fire1") && collider.enabled
				&& collider.Raycast(Camera.main.ScreenPointToRay (Input.mousePosition), out hit, float.PositiveInfinity))
		{
			colorBuffer = renderer.material.color;
			renderer.material.color = HIT_COLOR;
			GlobalMenuAudio.clickAudio.Play();
			ExecuteAction();
		} else if (Input.GetButtonUp ("Fire1"))
		{
			UnclickButton ();
		}
	}

	protected void UnclickButton() {
		if (colorBuffer != HIT_COLOR) {
			renderer.material.color = colorBuffer;
		}
	}
}
