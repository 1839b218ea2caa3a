/// <summary>
/// Achievements a player can unlock; stored by name, comma-separated.
/// </summary>
public enum Achievement {
	win_blight,
	win_dockyard,
	win_canyon,
	win_factory,
	win_depot,
	win_rockies,
	win_tournament
}
