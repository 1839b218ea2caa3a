/*
 * Records which menu is showing. Whenever this object is enabled, it finds the CurrentConfig
 * component on the CurrentConfigHolder object and copies its own currentMenu into
 * CurrentConfig.CurrentMenu. currentMenuForBackButton is only stored here; this class never reads
 * it.
 */
using UnityEngine;

public class TrackCurrentMenu : MonoBehaviour {

    public CurrentMenu currentMenu;
    
    public CurrentMenu currentMenuForBackButton;

    private CurrentConfig currentConfig;

	// Use this for initialization
	public void Start () {

        GetCurrentConfig();
	}

    public void ChangeCurrentMenu()
    {
        // Each listed case writes the same value it switches on. A value with no case leaves
        // CurrentConfig.CurrentMenu unchanged.
        switch (currentMenu)
        {
            case CurrentMenu.HELP_MENU:
                currentConfig.CurrentMenu = CurrentMenu.HELP_MENU;
                break;

            case CurrentMenu.OPTIONS:
                currentConfig.CurrentMenu = CurrentMenu.OPTIONS;
                break;


            case CurrentMenu.QUICK_RACE_MENU:
                currentConfig.CurrentMenu = CurrentMenu.QUICK_RACE_MENU;
                break;

            case CurrentMenu.TIME_TRAIL_MENU:
                currentConfig.CurrentMenu = CurrentMenu.TIME_TRAIL_MENU;
                break;

            case CurrentMenu.TOURNAMENT:
                currentConfig.CurrentMenu = CurrentMenu.TOURNAMENT;
                break;

            case CurrentMenu.HELP_CARS_MENU:
                currentConfig.CurrentMenu = CurrentMenu.HELP_CARS_MENU;
                break;

            case CurrentMenu.HELP_DIFFICULTY_MENU:
                currentConfig.CurrentMenu = CurrentMenu.HELP_DIFFICULTY_MENU;
                break;

            case CurrentMenu.HELP_POWERUPS_MENU:
                currentConfig.CurrentMenu = CurrentMenu.HELP_POWERUPS_MENU;
                break;

            case CurrentMenu.MAIN_MENU:
                currentConfig.CurrentMenu = CurrentMenu.MAIN_MENU;
                break;

            case CurrentMenu.OPTIONS_ADVANCED:
                currentConfig.CurrentMenu = CurrentMenu.OPTIONS_ADVANCED;
                break;

            case CurrentMenu.QUICK_RACE_MENU_CHOOSE_TRACK:
                currentConfig.CurrentMenu = CurrentMenu.QUICK_RACE_MENU_CHOOSE_TRACK;
                break;

            case CurrentMenu.TOURNAMENT_CHOOSE_CAR:
                currentConfig.CurrentMenu = CurrentMenu.TOURNAMENT_CHOOSE_CAR;
                break;

        }


    }

    /// <summary>
    /// Looks the config up once and caches it. If CurrentConfigHolder is not found, the field stays
    /// null and the lookup is tried again on the next call.
    /// </summary>
    private void GetCurrentConfig()
    {
        if (currentConfig == null)
        {
            GameObject go = GameObject.Find("CurrentConfigHolder");
            if (go != null)
            {
                currentConfig = go.GetComponent(typeof(CurrentConfig)) as CurrentConfig;
            }
        }
    }

    /// <summary>
    /// OnEnable can run before Start, so the config is fetched here too. Otherwise the first
    /// ChangeCurrentMenu call would have nothing to write to.
    /// </summary>
    void OnEnable()
    {
        GetCurrentConfig();
        ChangeCurrentMenu();
    }
}
