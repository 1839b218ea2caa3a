/*
 * Acts as a button: a Fire1 press whose screen ray hits its enabled collider tints it, plays a
 * click sound and asks the CoreX ads API for the more-games screen. A Fire1 release anywhere
 * restores the saved colour.
 */
using UnityEngine;

//---------------- More Games Button ---------

public class MoreGamesButton: GenericAction {
    public bool clickAnimation = true;
    static int menuLayerMask = 1 << 12;
    static Color HIT_COLOR = new Color(0.7f,0.7f,0.7f,1f);
    Color colorBuffer = HIT_COLOR;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
        
        bool fire = false;
		bool unfire = false;
		
		Vector3 position = Vector3.zero;
		
		if (Input.GetButtonDown ("Fire1"))
		{
			position = Input.mousePosition;
			fire = true;
		}
		else if (Input.GetButtonUp ("Fire1"))
		{
			position = Input.mousePosition;
			unfire = true;
		}

		RaycastHit hit;
		if (fire && collider.enabled && collider.Raycast(Camera.main.ScreenPointToRay (position), out hit, float.PositiveInfinity))
		{
            // With clickAnimation off, a press only calls OnClick.
            if (clickAnimation)
            {
                colorBuffer = renderer.material.color;
                renderer.material.color = HIT_COLOR;
                GlobalMenuAudio.clickAudio.Play();
            }
            OnClick();
		} else if (unfire)
		{
			UnclickButton ();
		}
	}
	
    void OnClick()
    {
        CoreX.CxApi.Ads.ShowGetMoreGames();

    }

    void UnclickButton()
    {
        // colorBuffer starts as HIT_COLOR, so nothing is restored before the first animated press,
        // or when the saved colour was HIT_COLOR itself.
        if (clickAnimation && colorBuffer != HIT_COLOR)
        {
            renderer.material.color = colorBuffer;
        }
    }
}
