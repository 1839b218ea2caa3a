using UnityEngine;

/// <summary>
/// A Go button: sets its game mode, makes and saves a new tournament when one is entered and none is
/// running, then slides to the loading plane, whose LoadingAction loads the race.
/// </summary>
public class GoAction : MenuShiftAction {
	public GameMode gameMode;

	public override void ExecuteAction()
	{
		currentConfig.gameMode = gameMode;
		if (gameMode == GameMode.Tournament && currentConfig.tournament == null) {
			currentConfig.tournament = new Tournament(currentConfig.userName, CurrentConfig.MAX_OPP_NUMBER);
			currentConfig.SaveTournament();
		}
		base.ExecuteAction();
	}
}
