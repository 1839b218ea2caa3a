/*
 * Sets up the main menu whenever it is enabled or first started. It unpauses audio, starts the
 * level music, greys out and disables the tournament button in the free build, and handles the
 * splash screen. When gameJustStarted is set, the splash is shown and FadeSplash re-enables the
 * menu buttons two seconds later. When returning from a finished tournament race, it activates the
 * tournament result screens and deactivates this menu's own object. Each preparation ends by
 * requesting an ad.
 */
using CoreX;
using UnityEngine;

public class MenuManagement : GenericAction
{
	
	public Transform tournamentMenu;
	public Transform tournamentTriumph;
	public Transform freeTournamentTitle;
	public Transform tournamentButton;
	public Transform tourTeaserButton;
	
    public Transform splashScreen;

    public Transform[] menuButtons;
	
	void OnEnable ()
	{  
        // OnEnable can run before Start, so base.Start is called here as well. PrepareMainMenu is
        // skipped while currentConfig is still null; Start then prepares the menu instead.
        base.Start();
		Screen.orientation = ScreenOrientation.Portrait;
			
		if (currentConfig != null) {
			PrepareMainMenu ();
		}
	}

	// Use this for initialization
	void Start ()
	{
        if (currentConfig == null) {
            base.Start();
            PrepareMainMenu();
        }
	}

    /// <summary>
    /// Called through Invoke two seconds after the splash appears. It plays Fadeout on every
    /// Animation under the splash, inactive children included, then re-enables every menu button
    /// collider.
    /// </summary>
    void FadeSplash() {
        Component[] cs = splashScreen.GetComponentsInChildren(typeof(Animation), true);
        for (int i = 0; i < cs.Length; i++)
        {
            cs[i].animation.Play("Fadeout");
        }

        for (int i = 0; i < menuButtons.Length; i++)
        {
            Collider col = menuButtons[i].GetComponent(typeof(Collider)) as Collider;
            col.enabled = true;
        }

        // Enabling every collider above also re-enabled the tournament button, so the free build
        // disables it again here.
        if (CurrentConfig.BUILD_TYPE == BuildType.Free)
        {
            tournamentButton.collider.enabled = false;
        }
    }
	
	
	void PrepareMainMenu ()
	{
        currentConfig.remoteGhost = false;
        AudioListener.pause = false;
		
		//Music
		LevelMusic levelMusic = (LevelMusic)(Camera.mainCamera.GetComponent(typeof (LevelMusic)));
		levelMusic.SetupLevelMusic (this.currentConfig);
		
		//Free version specifics
		if (CurrentConfig.BUILD_TYPE == BuildType.Free)
		{
			tourTeaserButton.gameObject.active = true;
			tournamentButton.renderer.material.color = Color.gray;
			Debug.Log("Disabling tournament button");
			tournamentButton.collider.enabled = false;
			(tournamentButton.GetComponent(typeof(MenuShiftAction)) as MenuShiftAction).enabled = false;
		} else
		{
			tourTeaserButton.gameObject.active = false;
		}

        // The flag is cleared here, so the splash shows only once per setting of it. Later
        // preparations hide the splash meshes instead.
        if (currentConfig.gameJustStarted)
        {
            // Disable Collider Until after splash screen shows
            for (int idx = 0; idx < menuButtons.Length; idx++)
            {
                Collider col = menuButtons[idx].GetComponent(typeof(Collider)) as Collider;
                col.enabled = false;
            }

            currentConfig.gameJustStarted = false;
            splashScreen.gameObject.active = true;
            Invoke("FadeSplash", 2f);
        } 
        else
        {
            Component[] cs = splashScreen.GetComponentsInChildren(typeof(MeshRenderer), true);
            for (int i = 0; i < cs.Length; i++)
            {
                cs[i].renderer.enabled = false;
            }
        }

		//Special case Tournament
		if (currentConfig.gameMode == GameMode.Tournament && currentConfig.finishedTournamentRace)
		{
            currentConfig.finishedTournamentRace = false;
		
			Debug.Log("Menu: going back from a Tournament race - switching to Tournament screen right away.");
		
			if (currentConfig.tournament.PlayerWon())
			{
				tournamentTriumph.gameObject.SetActiveRecursively (true);
			} else
			{
				tournamentMenu.gameObject.SetActiveRecursively(true);
			}
            
			freeTournamentTitle.gameObject.SetActiveRecursively(true);
			
			// This comes last, so that only the tournament screens stay active.
			gameObject.SetActiveRecursively(false);
		}
        CoreX.CxApi.Ads.ShowAd();
	}  
}
