/// <summary>
/// Menu screens, with VOID as zero and each later entry counting upward.
/// </summary>
public enum CurrentMenu {
	VOID = 0,
	MAIN_MENU,
	HELP_MENU,
	QUICK_RACE_MENU,
	QUICK_RACE_MENU_CHOOSE_TRACK,
	TIME_TRAIL_MENU,
	TOURNAMENT,
	TOURNAMENT_CHOOSE_CAR,
	OPTIONS,
	OPTIONS_ADVANCED,
	HELP_CARS_MENU,
	HELP_DIFFICULTY_MENU,
	HELP_POWERUPS_MENU
}
