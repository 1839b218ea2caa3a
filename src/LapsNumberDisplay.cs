using UnityEngine;

public class LapsNumberDisplay : GenericAction {
	
	private TextMesh lapsNoDisplay;

	// Use this for initialization
	void Start () {
		
		base.Start();
		
		lapsNoDisplay = transform.GetComponent(typeof(TextMesh)) as TextMesh;
		lapsNoDisplay.text = currentConfig.lapsNumber.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshed every frame because the lap buttons change the value without notifying this
		// display.
		lapsNoDisplay.text = currentConfig.lapsNumber.ToString();
	}
}
