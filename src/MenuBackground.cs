/*
 * Each frame, while no menu action runs, the Menu key loads level main_menu_new03 and Escape quits
 * only when a ButtonOff object exists.
 */
using UnityEngine;

public class MenuBackground : GenericAction
{
	void Update ()
	{
		HandleKeys ();
	}
	
	public void HandleKeys()
	{
        if (!currentConfig.executingMenuAction)
        {
            if (Input.GetKeyDown(KeyCode.Menu))
            {
                Application.LoadLevel("main_menu_new03");
            }

		    if (Input.GetKeyDown (KeyCode.Escape)) {
				
				// While a menu_return-tagged object exists, Escape here does nothing.
				if (GameObject.FindGameObjectWithTag("menu_return") != null) {
					return;
				}
				
				if (GameObject.Find( "ButtonOff") != null)
				{
					Application.Quit();
					Debug.Log("Quit Application");
				}
				
			} 
		}
	}
}
