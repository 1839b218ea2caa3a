/*
 * Adds the component named by actionName at start and loads the main menu scene while the Menu key
 * is held.
 */
using UnityEngine;

public class TTTGenericMenu : MonoBehaviour {

	public string actionName;

	// Use this for initialization
	void Start () {

		gameObject.AddComponent(actionName);
	}
	
	void FixedUpdate () {
	
	
		if (Input.GetKey(KeyCode.Menu))
			Application.LoadLevel("main_menu_new03");
	}
}
