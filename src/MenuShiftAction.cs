/*
 * Slides the current menu plane out and a target plane in, either when the button is clicked or,
 * for back buttons, when Escape is released. StartShifting moves the optional chooser elements
 * onto the target plane, places it on one side, activates it and sets change. Update then steps
 * cnt from -HALF_LENGTH up to HALF_LENGTH+OFFSET_LENGTH, easing both planes and an optional title.
 * Once past the end, it deactivates and recentres this button's root, runs PostShiftAction,
 * unclicks the button and clears executingMenuAction, so other menu input resumes.
 */
using UnityEngine;


public class MenuShiftAction : ClickableGenericAction
{
	//Side width of slidind menu
	static float SIDE_DISPLACEMENT = 60f;

    static Vector3 CENTRAL_POSITION = Vector3.zero;
	static Vector3 LEFT_POSITION = new Vector3 (-SIDE_DISPLACEMENT, 0, 0);
	static Vector3 RIGHT_POSITION = new Vector3 (SIDE_DISPLACEMENT, 0, 0);

    static float SIDE_OFFSET = 1;
    static Vector3 LEFT_OFFSET = new Vector3(-SIDE_OFFSET, 0, 0);
    static Vector3 RIGHT_OFFSET = new Vector3(SIDE_OFFSET, 0, 0);

	/// <summary>
	/// These are frame counts: the eased slide covers cnt -15..15 and the settle covers 5 more, so
	/// one shift lasts 36 Update calls (cnt -15..20).
	/// </summary>
	static int HALF_LENGTH = 15 ;
    static int OFFSET_LENGTH = 5;
	
	static Vector3 TITLE_START_POSITION = new Vector3 (0, 60, 0);
	static Vector3 TITLE_FINAL_POSITION = new Vector3 (0, 14.2f, 0);
	
	bool change = false;
	
	Transform originPlane;
	Transform targetPlane;
	
	int cnt = 0;
	public Transform targetMenu;


	public MenuShiftMode mode;
	
	public Transform targetTitle;
	
	public bool removeTitle;

    public bool backButtonBehaviour;
    public CurrentMenu currentMenu;
    public Transform carChooserElement;
    public Transform trackChooserElement;
    public Transform difficultyMeterElement;

    private bool switching = false;

    public override void ExecuteAction()
    {
		
		StartShifting (base.transform.root, targetMenu, mode);
		
    }

    /// <summary>
    /// Override point for subclasses. It runs once after a shift finishes, before the button is
    /// unclicked.
    /// </summary>
    public virtual void PostShiftAction()
    {
        

    }
	
	protected void StartShifting(Transform origin, Transform target, MenuShiftMode dir)
	{

		mode = dir;
		originPlane = origin;
		targetPlane = target;

        if (carChooserElement)
        {
            carChooserElement.parent = targetPlane;
        }

        //adding the track menu right away to the new plane
        if (trackChooserElement)
        {
            trackChooserElement.parent = targetPlane;
        }


        if (difficultyMeterElement) {
			difficultyMeterElement.parent = targetPlane;	
		}
		
		// The target starts on the side opposite to where the origin will go: Right mode slides
		// the origin left and the target in from the right.
		if (mode == MenuShiftMode.Right)
		{
			targetPlane.position = RIGHT_POSITION;			
		} else
		    targetPlane.position = LEFT_POSITION;
		
		cnt = - HALF_LENGTH;
		targetPlane.gameObject.SetActiveRecursively (true);
		
		if (targetTitle && !removeTitle)
		{
			targetTitle.gameObject.SetActiveRecursively (true);
			targetTitle.position = TITLE_START_POSITION;
		}
		
		change = true;

        // The target plane's CarSelectButtonOk is pointed back at this origin, so pressing it
        // returns to the plane just left.
        Transform backButton = targetPlane.FindChild("CarSelectButtonOk");
        if (backButton)
        {
            (backButton.GetComponent(typeof(MenuShiftAction)) as MenuShiftAction).targetMenu = originPlane;
        }
		
		GlobalMenuAudio.shiftAudio.Play ();
	}
	
	void Update()
	{
		if (change)
		{
            // Set every frame of the shift, so that MenuBackground ignores keys until the shift
            // ends.
            currentConfig.executingMenuAction = true;
            
			// Gives an eased 0..1 fraction with its midpoint at cnt=0. For cnt=-15 it is 0 and for
			// cnt=0 it is 0.5. For cnt>0 it is mirrored, so cnt=15 gives 1. For example, cnt=-5
			// gives (1-1/3)^4*0.5 ≈ 0.099.
			float amount = Mathf.Pow((1 - Mathf.Abs((float)cnt / HALF_LENGTH)), 4) * 0.5f;
			
			if (cnt > 0) 
			{
				amount = 1 - amount;
			}

            if (mode == MenuShiftMode.Right)
            {
                originPlane.transform.position = Vector3.Lerp(CENTRAL_POSITION, LEFT_POSITION, amount);
                
                if (cnt <= HALF_LENGTH)
                {
                    // During the slide the target overshoots to a 1-unit offset past centre. The
                    // else branch then moves it back linearly, reaching centre when cnt is 20.
                    targetPlane.transform.position = Vector3.Lerp(RIGHT_POSITION, LEFT_OFFSET, amount);
                } else
                {
                    targetPlane.transform.position = Vector3.Lerp(LEFT_OFFSET, CENTRAL_POSITION, ((float)(cnt - HALF_LENGTH) / OFFSET_LENGTH));
                }
            } else
            {
                originPlane.transform.position = Vector3.Lerp(CENTRAL_POSITION, RIGHT_POSITION, amount);
                
                if (cnt <= HALF_LENGTH)
                {
                    targetPlane.transform.position = Vector3.Lerp(LEFT_POSITION, RIGHT_OFFSET, amount);
                } else
                {
                    targetPlane.transform.position = Vector3.Lerp(RIGHT_OFFSET, CENTRAL_POSITION, ((float)(cnt - HALF_LENGTH) / OFFSET_LENGTH));
                }
            }

            
            
			
			if (targetTitle)
			{
				if (removeTitle)
				{
					targetTitle.position = Vector3.Lerp(TITLE_FINAL_POSITION,TITLE_START_POSITION,amount);
				} else
				{
					targetTitle.position = Vector3.Lerp(TITLE_START_POSITION,TITLE_FINAL_POSITION,amount);
				}
			}
			
			
			cnt = cnt + 1;
			if (cnt > HALF_LENGTH + OFFSET_LENGTH)
			{
				change = false;
				// This root is the origin plane when the shift came from ExecuteAction. It is
				// moved back to the origin so it is centred for a later shift.
				base.transform.root.gameObject.SetActiveRecursively (false);
				base.transform.root.position = Vector3.zero;
				
				if (targetTitle && removeTitle)
				{
					targetTitle.gameObject.SetActiveRecursively (false);
				}
				
				PostShiftAction();
				
				UnclickButton();

                currentConfig.executingMenuAction = false;
			}
		}
		else
		{
			base.Update();
		}
	}

    void LateUpdate()
    {
        // Only the instance whose currentMenu matches the back-button menu recorded in
        // trackCurrentMenu starts a shift. Any other back-button instance ignores the key.
        if (Input.GetKeyUp(KeyCode.Escape) && backButtonBehaviour && !switching)
        {
            switching = true;

            if (trackCurrentMenu.currentMenuForBackButton == currentMenu)
            {

                Debug.Log("Backbutton of menu: " + base.gameObject.transform.parent.name);
                StartShifting(base.transform.root, targetMenu, mode);
            }

            switching = false;
        }
        
    }
}
