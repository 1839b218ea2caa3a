/*
 * On enable, deactivates whichever content set, free or full, does not match the build type, along
 * with its children.
 */
using UnityEngine;

public class LoadingScreenManagement : MonoBehaviour {
	
	public Transform freeContent, fullContent;

	void OnEnable()
	{
		if (CurrentConfig.BUILD_TYPE == BuildType.Free) {
			fullContent.gameObject.SetActiveRecursively(false);
		} else {
			freeContent.gameObject.SetActiveRecursively(false);
		}
	}
}
