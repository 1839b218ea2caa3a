/*
 * Base for menu action components: on Start it finds the CurrentConfigHolder object and caches its
 * CurrentConfig, plus any TrackCurrentMenu on this object.
 */
using UnityEngine.UI;
using UnityEngine;

public abstract class GenericAction : MonoBehaviour
{
	[HideInInspector]
	public CurrentConfig currentConfig;
	[HideInInspector]
	public TrackCurrentMenu trackCurrentMenu;

	public void Start ()
	{

		GameObject currentConfigHolder = GameObject.Find ("CurrentConfigHolder");

		// Either reference stays null if its object or component is missing.
		if (currentConfigHolder != null) {
			currentConfig = currentConfigHolder.GetComponent (typeof(CurrentConfig)) as CurrentConfig;
		}
		if (GetComponent<TrackCurrentMenu> () != null) {
			trackCurrentMenu = GetComponent<TrackCurrentMenu> ();
		}
	}
}
