/*
 * Builds the menu and race scenes in code for the host to register. Menu makes the config holder,
 * the tagged main camera, the menu sounds and one plane per menu, then wires each button's fields
 * to the planes, titles and texts it drives. Track makes a minimal race. Small helpers build on
 * each other: Obj places an object under a parent, Quad adds a unit mesh scaled to size, Button
 * adds a 4 by 2 collider quad with a script, and Shift and Back fill in the menu-shift fields.
 * Every plane but MainMenu starts inactive.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes that the engine would load, laid out as the scripts look them up and with the fields a
/// scene sets. Art is a blank placeholder: a plain quad with a white material.
/// </summary>
public static class Scenes
{
	public const string MENU = "main_menu_new03";

	static GameObject Obj(string name, Transform parent, float x, float y, params Type[] types)
	{
		GameObject o = new GameObject(name, types);
		o.transform.parent = parent;
		// Position is set relative to the parent, always at z 0.
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static GameObject Quad(string name, Transform parent, float x, float y, float w, float h, params Type[] types)
	{
		GameObject o = Obj(name, parent, x, y, typeof(MeshFilter), typeof(MeshRenderer));
		foreach (Type t in types) { o.AddComponent(t); }
		Mesh mesh = new Mesh();
		// Four corners of a unit square centred on the origin; the local scale below stretches it
		// to w by h, so a 4 by 2 button spans 4 by 2 units under an unscaled parent.
		mesh.vertices = new[] { new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0) };
		mesh.uv = new[] { new Vector2(1, 0), new Vector2(0, 0), new Vector2(1, 1), new Vector2(0, 1) };
		// Bounds are recalculated after the vertices are set, so the mesh box matches the square.
		mesh.RecalculateBounds();
		o.GetComponent<MeshFilter>().mesh = mesh;
		o.transform.localScale = new Vector3(w, h, 1);
		return o;
	}

	static T Button<T>(string name, Transform parent, float x, float y) where T : Component
	{
		// Every button is a 4 by 2 quad; its BoxCollider is what makes Show list it as tappable
		// and lets a tap find it.
		return Quad(name, parent, x, y, 4, 2, typeof(BoxCollider), typeof(T)).GetComponent<T>();
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text = "")
	{
		// Texts get a renderer but no collider, so Show lists them as shown while a tap cannot
		// find them unless a collider is added, as the credits do.
		TextMesh mesh = Obj(name, parent, x, y, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static Transform Plane(string name, bool active = false)
	{
		GameObject o = new GameObject(name);
		// Planes start inactive unless asked, so none of their children are shown or tappable
		// until the plane is activated.
		o.active = active;
		return o.transform;
	}

	static T Shift<T>(string name, Transform parent, float x, float y, Transform target, MenuShiftMode mode, Transform title = null) where T : MenuShiftAction
	{
		T shift = Button<T>(name, parent, x, y);
		shift.targetMenu = target;
		shift.mode = mode;
		shift.targetTitle = title;
		return shift;
	}

	// A back button: Escape works it too, and its menu_return tag keeps MenuBackground from quitting.
	static MenuShiftAction Back(Transform parent, Transform target, CurrentMenu menu, Transform title = null, string name = "ButtonBack")
	{
		// Back buttons sit at the lower left, x -9, y -13, and bring their target in from the
		// left.
		MenuShiftAction back = Shift<MenuShiftAction>(name, parent, -9, -13, target, MenuShiftMode.Left, title);
		back.removeTitle = true;
		back.backButtonBehaviour = true;
		back.currentMenu = menu;
		back.gameObject.tag = "menu_return";
		TrackCurrentMenu track = back.gameObject.AddComponent<TrackCurrentMenu>();
		track.currentMenu = menu;
		track.currentMenuForBackButton = menu;
		return back;
	}

	// A back and a forward button of one setting.
	static T[] Pair<T>(string name, Transform parent, float y) where T : ClickableGenericAction
	{
		// Only the Prev button sets fwd to false; Next keeps the field's default. The field is
		// reached through dynamic because the constraint type ClickableGenericAction does not
		// declare it.
		T prev = Button<T>(name + "Prev", parent, -9, y);
		((dynamic)prev).fwd = false;
		return new[] { prev, Button<T>(name + "Next", parent, 9, y) };
	}

	// A setting's value and its explanation.
	static TextMesh[] Row(string name, Transform parent, float y)
	{
		// The explanation sits one unit under its value.
		return new[] { Text(name + "Text", parent, 0, y), Text(name + "Explanation", parent, 0, y - 1) };
	}

	public static void Menu()
	{
		new GameObject("CurrentConfigHolder", typeof(CurrentConfig));
		// Tagged MainCamera so Camera.main finds it; its AudioSource is the one Show reads for the
		// music volume.
		Obj("Main Camera", null, 0, 0, typeof(Camera), typeof(AudioSource), typeof(LevelMusic)).tag = "MainCamera";
		GameObject sounds = new GameObject("GlobalMenuAudio");
		GlobalMenuAudio menuAudio = sounds.AddComponent<GlobalMenuAudio>();
		// Two separate sources on one object become click and shift; GlobalMenuAudio's Awake
		// copies them into its static fields.
		menuAudio.click = sounds.AddComponent<AudioSource>();
		menuAudio.shift = sounds.AddComponent<AudioSource>();
		// The background is pushed to z 10, behind the z 0 planes along the +z ray that
		// ScreenPointToRay casts.
		Quad("MenuBackground", null, 0, 0, 40, 60, typeof(MenuBackground)).transform.localPosition = new Vector3(0, 0, 10);

		Transform main = Plane("MainMenu", true), options = Plane("OptionsMenu"), quick = Plane("QuickRaceMenu");
		Transform tour = Plane("TournamentMenu"), newTour = Plane("NewTournamentMenu"), loading = Plane("LoadingMenu");
		Transform triumph = Plane("TournamentTriumph"), credits = Plane("CreditsMenu");
		// Titles 0 to 3 are Quick Race, Tournament, Options and Credits; the later Shift and Back
		// calls pick them by that index.
		Transform[] titles = new Transform[4];
		string[] titleNames = { "Quick Race", "Tournament", "Options", "Credits" };
		for (int i = 0; i < titles.Length; i++) {
			// Title objects are named without spaces, such as TitleQuickRace, have no parent, sit
			// at y 60 and start inactive.
			titles[i] = Text("Title" + titleNames[i].Replace(" ", ""), null, 0, 60, titleNames[i]).transform;
			titles[i].gameObject.active = false;
		}

		// Main menu.
		main.gameObject.AddComponent<TrackCurrentMenu>().currentMenu = CurrentMenu.MAIN_MENU;
		MenuManagement menu = main.gameObject.AddComponent<MenuManagement>();
		Transform carChooser = Obj("CarChooser", quick, 0, 0, typeof(CarManagement)).transform;
		MenuShiftAction quickButton = Shift<MenuShiftAction>("ButtonQuickRace", main, 0, 8, quick, MenuShiftMode.Right, titles[0]);
		quickButton.carChooserElement = carChooser;
		menu.tournamentButton = Shift<MenuShiftAction>("ButtonTournament", main, 0, 5, tour, MenuShiftMode.Right, titles[1]).transform;
		menu.tourTeaserButton = Button<BuyFullGameAction>("TourTeaser", main, 8, 5).transform;
		Transform optionsButton = Shift<MenuShiftAction>("ButtonOptions", main, 0, 2, options, MenuShiftMode.Right, titles[2]).transform;
		Transform creditsButton = Shift<MenuShiftAction>("ButtonCredits", main, 0, -1, credits, MenuShiftMode.Right, titles[3]).transform;
		Transform moreGames = Button<MoreGamesButton>("ButtonMoreGames", main, 0, -4).transform;
		// ButtonOff has no collider and no script, so it shows but cannot be tapped, and it is
		// left out of menuButtons.
		Quad("ButtonOff", main, 0, -8, 4, 2);
		// menuButtons lists the main plane's buttons from top to bottom, with the teaser placed
		// after the tournament button it sits beside.
		menu.menuButtons = new[] { quickButton.transform, menu.tournamentButton, menu.tourTeaserButton, optionsButton, creditsButton, moreGames };
		menu.splashScreen = Quad("Splash", main, 0, 0, 30, 40, typeof(Animation)).transform;
		menu.splashScreen.gameObject.active = false;
		menu.tournamentMenu = tour;
		menu.tournamentTriumph = triumph;
		menu.freeTournamentTitle = titles[1];

		// Options.
		Transform audioSliders = Obj("Audio", options, 0, 0, typeof(AudioSource), typeof(AudioManagement)).transform;
		Quad("MusicVolumeBar", audioSliders, 0, 12, 10, 1);
		// Each volume bar has a collider twin of the same size with its renderer off: Show lists
		// the bar as shown and the twin as tappable.
		Quad("MusicVolumeCollider", audioSliders, 0, 12, 10, 1, typeof(BoxCollider)).GetComponent<MeshRenderer>().enabled = false;
		Quad("FXVolumeBar", audioSliders, 0, 9, 10, 1);
		Quad("FXVolumeCollider", audioSliders, 0, 9, 10, 1, typeof(BoxCollider)).GetComponent<MeshRenderer>().enabled = false;
		// Each setting row puts its value text at y and its explanation at y - 1, with Prev at x
		// -9 and Next at x 9; rows step down by 4 from y 5.
		TextMesh[] t = Row("Difficulty", options, 5);
		foreach (ChangeDiffAction a in Pair<ChangeDiffAction>("Difficulty", options, 5)) { a.diffDisplay = t[0]; a.diffExplanation = t[1]; }
		t = Row("Steering", options, 1);
		foreach (ChangeSteeringAction a in Pair<ChangeSteeringAction>("Steering", options, 1)) { a.steeringDisplay = t[0]; a.steeringExplanation = t[1]; }
		t = Row("Camera", options, -3);
		foreach (ChangeCameraModeAction a in Pair<ChangeCameraModeAction>("Camera", options, -3)) { a.cameraDisplay = t[0]; a.cameraExplanation = t[1]; }
		// Physics gets only a value text, and orientation a single button at x 9 with no Prev.
		TextMesh physics = Text("PhysicsText", options, 0, -7);
		foreach (ChangeCarPhysicsModeAction a in Pair<ChangeCarPhysicsModeAction>("Physics", options, -7)) { a.carPhysicsDisplay = physics; }
		Button<ChangeOrientationAction>("ButtonOrientation", options, 9, -10).orientationDisplay = Text("OrientationText", options, 0, -10);
		Back(options, main, CurrentMenu.OPTIONS, titles[2]);

		// Quick race: the car chooser, the track chooser, laps and the race buttons.
		CarManagement cars = carChooser.GetComponent<CarManagement>();
		Transform models = Obj("CarModels", carChooser, 0, 10).transform, plates = Obj("CarPlates", carChooser, 0, 7).transform;
		Transform properties = Obj("CarProperties", carChooser, 0, 0).transform;
		// One ghost material per CarBrand, indexed by value - 1: Pickup (1) uses slot 0 and
		// Interceptor (6) slot 5. The alpha of 0.3 makes them see-through.
		cars.ghostMaterials = new Material[6];
		foreach (CarBrand brand in Enum.GetValues(typeof(CarBrand))) {
			// Car model quads take the brand's enum name and plates Plate plus that name, as in
			// PlateBeetle.
			Quad(brand.ToString(), models, 0, 0, 6, 3, typeof(CarPresentation));
			Quad("Plate" + brand, plates, 0, 0, 4, 1);
			cars.ghostMaterials[(int)brand - 1] = new Material { color = new Color(1, 1, 1, 0.3f) };
		}
		string[] propertyTexts = { "PropMassText", "PropPowerText", "PropGripText", "PropTopSpeedText", "UnaccessibleText" };
		// Property texts step down one unit at a time from y 5 to y 1.
		for (int i = 0; i < propertyTexts.Length; i++) { Text(propertyTexts[i], properties, 0, 5 - i); }
		Pair<ChooseCarAction>("Car", carChooser, 10);
		Transform tracks = Obj("FreeChooseTrack", quick, 0, 0, typeof(TrackManagement)).transform;
		Transform trackModels = Obj("TrackModels", tracks, 0, -2).transform;
		// One track quad per Track member, named by the member, all placed at the same spot.
		foreach (string track in Enum.GetNames(typeof(Track))) { Quad(track, trackModels, 0, 0, 6, 2); }
		Text("TrackRecord", tracks, 0, -4);
		Pair<ChooseTrackAction>("Track", tracks, -2);
		Pair<LapsNumberAction>("Laps", quick, -7);
		Obj("LapsDisplay", quick, 0, -7, typeof(MeshRenderer), typeof(TextMesh), typeof(LapsNumberDisplay));
		HandlingDiffManagement handling = Obj("CarHandlingDiffMeter", quick, 0, -10, typeof(HandlingDiffManagement)).GetComponent<HandlingDiffManagement>();
		handling.diffLevelBars = new Transform[4];
		// The four handling bars sit at x -3, -1, 1 and 3, each 1.5 wide, leaving 0.5 between
		// them.
		for (int i = 0; i < 4; i++) { handling.diffLevelBars[i] = Quad("HandlingBar" + i, handling.transform, 2 * i - 3, 0, 1.5f, 1).transform; }
		// The quick race Go stores QuickRace and slides to the loading plane; the tournament Go
		// below is built the same way with Tournament.
		Shift<GoAction>("ButtonGo", quick, 9, -13, loading, MenuShiftMode.Right).gameMode = GameMode.QuickRace;
		Button<BuyFullGameAction>("ButtonBuy", quick, 3, -13);
		Button<EnterOFMenuAction>("ButtonOFsmall", quick, -3, -13);
		Back(quick, main, CurrentMenu.QUICK_RACE_MENU, titles[0]);

		// Tournament screen, entering a tournament, and the triumph.
		CurrentTournamentDisplay display = Obj("Standing", tour, -4, 8, typeof(MeshRenderer), typeof(TextMesh), typeof(CurrentTournamentDisplay)).GetComponent<CurrentTournamentDisplay>();
		display.tourPointsDisplay = Text("Points", tour, 8, 8);
		display.tourLabelDisplay = Text("TourLabel", tour, 0, 12);
		display.tourBottomLine = Text("BottomLine", tour, 0, -6);
		display.nextPhaseName = Text("NextPhase", tour, 0, -8);
		display.interceptorTeaser = Quad("InterceptorTeaser", tour, -6, -2, 6, 3).transform;
		display.rockiesTeaser = Quad("RockiesTeaser", tour, 6, -2, 6, 3).transform;
		// Next points at the same car chooser object as the quick race button.
		MenuShiftAction next = Shift<MenuShiftAction>("ButtonNext", tour, 9, -13, newTour, MenuShiftMode.Right);
		next.carChooserElement = carChooser;
		display.buttonNext = next.transform;
		display.buttonRestart = Quad("ButtonRestart", tour, 3, -13, 4, 2).transform;
		Back(tour, main, CurrentMenu.TOURNAMENT, titles[1]);
		Shift<GoAction>("ButtonGo", newTour, 9, -13, loading, MenuShiftMode.Right).gameMode = GameMode.Tournament;
		// Named CarSelectButtonOk, this back button returns to the tournament plane and keeps the
		// title shown, because removeTitle is turned back off after Back set it.
		Back(newTour, tour, CurrentMenu.TOURNAMENT_CHOOSE_CAR, null, "CarSelectButtonOk").removeTitle = false;
		Text("TriumphText", triumph, 0, 5, "You have won the Tournament!\nThe Interceptor and the Rockies are yours.");
		Back(triumph, main, CurrentMenu.VOID, titles[1]);

		// Loading plane.
		LoadingScreenManagement loadingScreen = loading.gameObject.AddComponent<LoadingScreenManagement>();
		loadingScreen.freeContent = Text("FreeContent", loading, 0, -4, "Get the full game for every car and track!").transform;
		loadingScreen.fullContent = Text("FullContent", loading, 0, 0, "Loading...").transform;
		Obj("Loader", loading, 0, 0, typeof(LoadingAction));

		// Credits.
		Quad("Logo", credits, 0, 12, 8, 4, typeof(TTTGenericMenu)).GetComponent<TTTGenericMenu>().actionName = "HideItHandler";
		Transform scroll = Obj("Credits", credits, 0, 0, typeof(CreditsScroll)).transform;
		string[] lines = { "Game design and code", "Music and sound", "Art", "Thanks for playing!" };
		for (int i = 0; i < lines.Length; i++) {
			// Credit lines start at y -6.5 and step down by 2 to -12.5; each gets a BoxCollider so
			// it counts as tappable.
			Text("Credit" + i, scroll, 0, -6.5f - 2 * i, lines[i]).gameObject.AddComponent<BoxCollider>();
		}
		// lastCredit is the final line, Credit3, found by name only after all lines exist.
		scroll.GetComponent<CreditsScroll>().lastCredit = scroll.FindChild("Credit" + (lines.Length - 1));
		Back(credits, main, CurrentMenu.VOID, titles[3]);
	}

	// A track level: the race start puts the chosen camera on the player's car, which drives at a steady speed.
	public static void Track()
	{
		new GameObject("CurrentConfigHolder", typeof(CurrentConfig));
		new GameObject("Track", typeof(TrackScript));
		// This camera has no AudioSource, so Show prints no volumes in a race; the camera line
		// comes from the script RaceStart adds.
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		GameObject car = Quad("PlayerCar", null, 0, 0, 4, 2, typeof(CarScript), typeof(Rigidbody));
		// Velocity is set along +x at 10 units per second.
		car.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
		// RaceStart is made last and handed the car directly.
		new GameObject("RaceStart", typeof(RaceStart)).GetComponent<RaceStart>().playerCar = car.GetComponent<CarScript>();
	}
}
