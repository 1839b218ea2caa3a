using UnityEngine;

/// <summary>
/// TV chopper footage: follows the car as BirdCamera does, from above, behind and beside it, looking
/// at it. The car heads along its right axis.
/// </summary>
public class IsoCamera : BirdCamera {
	private static float ISO_OFFSET = 20f;

	public override Vector3 GetInitialPosition() {
		return target.position + Vector3.up * height + (target.forward - target.right) * ISO_OFFSET;
	}

	public override Quaternion GetInitialRotation() {
		return Quaternion.LookRotation(target.position - GetInitialPosition());
	}
}
