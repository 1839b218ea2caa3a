/// <summary>
/// Which cars a build carries, which are locked, and each car's figures for the garage.
/// </summary>
public static class Car {

	/// <summary>
	/// Mass (kg), power (hp), grip (of 10) and top speed (km/h), one row per car, indexed by CarBrand
	/// value - 1.
	/// </summary>
	private static int[,] PROPERTIES = {
		{1900, 160, 6, 150}, // Pickup
		{ 800,  50, 5, 130}, // Beetle
		{1000, 140, 7, 190}, // Ratcar
		{2300, 220, 4, 170}, // Cadillac
		{ 600,  40, 8, 120}, // Bun
		{1500, 400, 9, 260}, // Interceptor
	};

	// The free build carries the Pickup and the Beetle; the full build every car.
	public static bool isAvailable(CurrentConfig cc) {
		return CurrentConfig.BUILD_TYPE == BuildType.Full || cc.car == CarBrand.Pickup || cc.car == CarBrand.Beetle;
	}

	// Winning the tournament unlocks the Interceptor.
	public static bool isLocked(CurrentConfig cc) {
		return cc.car == CarBrand.Interceptor && !cc.achievements.isUnlocked(Achievement.win_tournament);
	}

	public static string getMassProperty(CarBrand car) {
		return PROPERTIES[(int)car - 1, 0] + " kg";
	}

	public static string getPowerProperty(CarBrand car) {
		return PROPERTIES[(int)car - 1, 1] + " hp";
	}

	public static string getGripProperty(CarBrand car) {
		return PROPERTIES[(int)car - 1, 2] + "/10";
	}

	public static string getTopSpeedProperty(CarBrand car) {
		return PROPERTIES[(int)car - 1, 3] + " km/h";
	}
}
