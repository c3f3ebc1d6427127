// The scenes by build index, laid out in code as the Unity editor would lay them out: an object for
// each thing that the scripts of src/ touch, every field that they read set, and each button wired
// to the calls that the code implies. No art: a name stands for each thing.
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while building is set, so its objects become the scene's
/// roots and scripts get OnEnable only after every field here is filled.
/// </summary>
static class Scenes
{
	// Assets: the same objects in every scene. The truck's body material is its own (vehicle 0)
	// or one of the three colours that Materialchanger puts on it.
	static readonly Material[] truckBodies = new[] { "TruckBody", "Green", "Red", "Yellow" }.Select(n => new Material { name = n }).ToArray();
	/// <summary>
	/// tank, like truckBodies, is made once for the process, so changes that scripts make to these
	/// materials carry over between scenes and across reloads.
	/// </summary>
	static readonly Material tank = new Material { name = "Tank" };

	internal static void Register()
	{
		Engine.scenes[0] = () => Obj("Splash").AddComponent<LoadScene>();
		Engine.scenes[1] = Menu;
		Engine.scenes[2] = Gameplay;
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// A null parent makes the object a root through the Transform.parent setter; an inactive
		// object stays linked in, but GameObject.Find, show and the frames pass it by.
		return new GameObject(name, parent) { activeSelf = active, tag = tag };
	}

	/// <summary>
	/// An object with a collider, which the host's enter, exit and hit commands need.
	/// </summary>
	static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject solid = Obj(name, parent, active, tag);
		solid.AddComponent<BoxCollider>();
		return solid;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Button Btn(string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button>(name, parent);
		button.onClick = onClick;
		return button;
	}

	static void Menu()
	{
		// The EventSystem constructor makes itself EventSystem.current, which the host's click
		// writes to; the menu and gameplay scenes each build one.
		Obj("EventSystem").AddComponent<EventSystem>();
		GameObject materials = Obj("MaterialReset");
		materials.AddComponent<bodymatchanger>().bodymat = truckBodies;
		materials.AddComponent<matchange>().m = tank;
		MM_Manager mm = Obj("MM_Manager").AddComponent<MM_Manager>();
		GameObject vehicles = Obj("Vehicles");
		// Four vehicles sit under Vehicles, and only Vehicle0 starts active; each gets a Renderer
		// with the body material of the same index, so Vehicle2 shows Red.
		mm.Bikes = Enumerable.Range(0, 4).Select(i => Obj("Vehicle" + i, vehicles, i == 0)).ToArray();
		for (int i = 0; i < 4; i++)
		{
			mm.Bikes[i].AddComponent<Renderer>().material = truckBodies[i];
		}
		// The Coins text is a root object, and mm.coins and start.Coins hold the same component.
		mm.coins = Add<Text>("Coins");

		mm.Mainmenu_panel = Obj("MainMenu");
		StartGamePanel start = mm.Mainmenu_panel.AddComponent<StartGamePanel>();
		Btn("Play", mm.Mainmenu_panel, () => mm.MM_Buttons("play"));
		Btn("Quit", mm.Mainmenu_panel, () => mm.MM_Buttons("quit"));
		Btn("Share", mm.Mainmenu_panel, () => mm.MM_Buttons("share"));
		// Sound is a Toggle: click flips isOn and then calls MM_Buttons("sound").
		Add<Toggle>("Sound", mm.Mainmenu_panel).onValueChanged = () => mm.MM_Buttons("sound");
		start.FiveStar = Btn("FiveStar", mm.Mainmenu_panel, start.GoToMarket).gameObject;
		start.AboutUs = Btn("AboutUs", mm.Mainmenu_panel, start.OpenAboutUsPanel).gameObject;
		Btn("ClockIn", mm.Mainmenu_panel, start.OpenClockInDialog);
		mm.removeadsbtn = Obj("RemoveAds", mm.Mainmenu_panel);
		mm.unlockalllevelsbtn = Obj("UnlockAllLevels", mm.Mainmenu_panel);
		// The About Us and Clock In panels are inactive roots, not children of MainMenu;
		// ClockInPanel gets no buttons.
		start.AboutUsPanel = Obj("AboutUsPanel", null, false);
		Btn("CloseAboutUs", start.AboutUsPanel, start.CloseAboutUsPanel);
		start.ClockInPanel = Obj("ClockInPanel", null, false);
		start.Coins = mm.coins;

		mm.quit_panel = Obj("QuitPanel", null, false);
		Btn("Yes", mm.quit_panel, () => mm.MM_Buttons("yes"));
		Btn("No", mm.quit_panel, () => mm.MM_Buttons("no"));

		mm.selection_panel = Obj("Selection", null, false);
		// The guide is an inactive child of an inactive panel, so it can be clicked only once both
		// are active.
		GameObject selectionGuide = Obj("SelectionGuide", mm.selection_panel, false);
		mm.selection_panel.AddComponent<SelctionPanel>().GuidePanel = selectionGuide;
		Btn("SelectionGuideOk", selectionGuide, () => selectionGuide.SetActive(false));
		Btn("NextVehicle", mm.selection_panel, mm.Next);
		Btn("PreviousVehicle", mm.selection_panel, mm.Previous);
		GameObject lockPanel = Obj("LockPanel", mm.selection_panel);
		mm.Lock = Obj("Lock", lockPanel);
		// Price sits under PriceTag under Lock, so hiding Lock hides the price, while Buy under
		// LockPanel stays.
		Add<Text>("Price", Obj("PriceTag", mm.Lock));
		Btn("Buy", lockPanel, mm.PurchasBike);
		mm.priceimage = Obj("PriceImage", mm.selection_panel);
		mm.button_Next = Btn("SelectionNext", mm.selection_panel, () => mm.MM_Buttons("selectionplay"));
		Btn("SelectionBack", mm.selection_panel, () => mm.MM_Buttons("selectionback"));

		mm.levels_panel = Obj("LevelsPanel", null, false);
		GameObject levelsGuide = Obj("LevelsGuide", mm.levels_panel, false);
		LevelPanel levelPanel = mm.levels_panel.AddComponent<LevelPanel>();
		levelPanel.GuidePanel = levelsGuide;
		// FinishGuide runs before the guide is hidden.
		Btn("LevelsGuideOk", levelsGuide, () => { levelPanel.FinishGuide(); levelsGuide.SetActive(false); });
		mm.levelsObject = Obj("LevelButtons", mm.levels_panel);
		for (int n = 1; n <= 10; n++)
		{
			// The copy gives each button its own number; the closures would otherwise share n,
			// which ends at 11.
			int level = n;
			// Every level button starts non-interactable, so clicking one prints a refusal until a
			// script sets interactable.
			Btn("Level" + n, mm.levelsObject, () => mm.levelSelection_btn(level)).interactable = false;
		}
		Btn("LevelsBack", mm.levels_panel, () => mm.MM_Buttons("levelsback"));

		mm.loading_panel = Obj("Loading", null, false);
		mm.nocoins = Obj("NoCoins", null, false);
		Btn("CloseNoCoins", mm.nocoins, mm.close);
	}

	static void Gameplay()
	{
		Obj("EventSystem").AddComponent<EventSystem>();
		GameManager gm = Obj("GameManager").AddComponent<GameManager>();
		gm.secondary = new Color(1, 0.6f, 0);
		gm.horn = Add<AudioSource>("HornSound", gm.gameObject);
		gm.reversebeep = Add<AudioSource>("ReverseBeep", gm.gameObject);

		gm.lvlpos = Obj("LevelStarts");
		for (int n = 1; n <= 10; n++)
		{
			Transform start = Obj("Start" + n, gm.lvlpos).transform;
			// Start n stands at (100n, 0, -50n), turned 30n degrees about y: Start3 is at (300, 0,
			// -150), turned 90.
			start.position = new Vector3(100 * n, 0, -50 * n);
			start.rotation = Quaternion.Euler(0, 30 * n, 0);
		}
		gm.levels = Obj("Levels");
		for (int n = 1; n <= 10; n++)
		{
			// Level n is inactive and holds a Finish n collider tagged finish plus n, such as
			// Finish3 tagged finish3; Find and FindGameObjectWithTag reach it only while its level
			// is active.
			Solid("Finish" + n, Obj("Level" + n, gm.levels, false), "finish" + n);
		}

		gm.rcccam = Obj("RccCamera");
		GameObject dramaScene = Obj("DramaScene", null, false), oilFilling = Obj("OilFilling", null, false);
		GameObject explosion = Obj("Explosion");
		// Explosion is taken out of the roots, so Find, show and the frames never reach it, yet
		// Instantiate can still copy it, and the copy becomes an active root.
		Engine.roots.Remove(explosion.transform);

		GameObject cameraInstruction = Obj("CameraInstruction", null, false);
		// Each instruction panel starts inactive, points at the shared CameraInstruction and
		// closes through its own Button, which calls closeit.
		instructinscript Instruction(string name, GameObject parent)
		{
			instructinscript panel = Add<instructinscript>(name, parent, false);
			panel._Camerainstruction = cameraInstruction;
			panel.gameObject.AddComponent<Button>().onClick = panel.closeit;
			return panel;
		}
		instructinscript level1Instruction = Instruction("Level1Instruction", null);
		gm.level1ins = level1Instruction.gameObject;
		gm.levels_instruction = Obj("LevelInstructions");
		for (int n = 1; n <= 10; n++)
		{
			Instruction("Instruction" + n, gm.levels_instruction);
		}
		// CameraOk, Level2Instruction and SafetyInstruction all call methods of the Level 1
		// panel's instructinscript, not a script of their own.
		Btn("CameraOk", cameraInstruction, level1Instruction.closecaminsok);
		GameObject level2Instruction = Btn("Level2Instruction", null, level1Instruction.close2ndins).gameObject;
		GameObject safetyInstruction = Btn("SafetyInstruction", null, level1Instruction.close2ndins).gameObject;
		// Btn makes active roots, so these two are deactivated afterwards.
		level2Instruction.SetActive(false);
		safetyInstruction.SetActive(false);

		PlayerScript Driver(GameObject truck)
		{
			PlayerScript driver = truck.AddComponent<PlayerScript>();
			driver.rcccam = gm.rcccam;
			driver.dramascene = dramaScene;
			driver.lvl1ins = gm.level1ins;
			driver.oilfillinganim = oilFilling;
			driver.Prefabsexp = explosion;
			driver.pos = truck.transform;
			driver.truckmat = truckBodies;
			driver.n = tank;
			return driver;
		}
		// The player truck is an inactive collider tagged ptank, with the traffic trigger, a Body
		// renderer starting on TruckBody, and a TankTop collider tagged tankfallen that uses the
		// tank material.
		gm.trailor = Solid("Truck", null, "ptank", false);
		Driver(gm.trailor);
		PlayerTrafficTrigger traffic = gm.trailor.AddComponent<PlayerTrafficTrigger>();
		Renderer body = Add<Renderer>("Body", gm.trailor);
		body.material = truckBodies[0];
		Materialchanger looks = body.gameObject.AddComponent<Materialchanger>();
		(looks.green, looks.red, looks.yellow) = (truckBodies[1], truckBodies[2], truckBodies[3]);
		Solid("TankTop", gm.trailor, "tankfallen").AddComponent<Renderer>().material = tank;
		// RCC_Camera copies the truck's position onto RccCamera in each Update.
		gm.rcccam.AddComponent<RCC_Camera>()._playerCar = gm.trailor.transform;

		// GetChild(1) is Level2, the second child of Levels, so the fill station appears with that
		// level; dramascript starts disabled, so it gets no Start or Update, and enabling it on an
		// active object sends OnEnable.
		dramascript drama = Solid("FuelStation", gm.levels.transform.GetChild(1).gameObject, "fill").AddComponent<dramascript>();
		drama.enabled = false;
		drama.dramascene = dramaScene;
		drama.oilfillinganim = oilFilling;
		drama.level2arrows = Obj("Level2Arrows", null, false);
		drama.instruction_lvl2 = level2Instruction;
		// A second truck, inactive at (250, 0, -100) and tagged ptank, gets its own PlayerScript
		// but no traffic trigger or body renderer.
		drama.secondveh = Solid("SecondTruck", null, "ptank", false);
		drama.secondveh.transform.position = new Vector3(250, 0, -100);
		Driver(drama.secondveh);
		drama.rcccam = gm.rcccam;

		gm.level1displayscene = Obj("Level1Display", null, false);
		gm.levelonedisplaytruck = Obj("DisplayTruck", null, false);
		gm.levelonedisplaytruck.AddComponent<Rotation>();
		Add<wheelrotate>("DisplayWheels", gm.levelonedisplaytruck);
		gm.displaypanel = Obj("DisplayPanel", null, false);
		gm.level1arrows = Obj("Level1Arrows", null, false);
		gm.doubleindicator = Obj("Indicators", null, false);
		gm.doubleindicator2 = Obj("Indicators2", null, false);

		gm.gameplay_panel = Obj("Gameplay");
		Timer_Script timer = Add<Timer_Script>("Timer", gm.gameplay_panel);
		timer.timer = timer.gameObject.AddComponent<Text>();
		Btn("Pause", gm.gameplay_panel, () => gm.inlevelscenebtn("pause"));
		gm.reverse = Btn("Reverse", gm.gameplay_panel, () => gm.inlevelscenebtn("reverse"));
		gm.forward = Btn("Drive", gm.gameplay_panel, () => gm.inlevelscenebtn("drive"));
		Btn("Horn", gm.gameplay_panel, () => gm.inlevelscenebtn("horn"));
		gm.doubleindicatores = Btn("DoubleIndicator", gm.gameplay_panel, gm.doubleindicator_fn);
		// These three buttons also get an Image, which stays white until a script changes it; show
		// prints that as RGBA(1.000, 1.000, 1.000, 1.000).
		foreach (Button button in new[] { gm.reverse, gm.forward, gm.doubleindicatores })
		{
			button.gameObject.AddComponent<Image>();
		}
		Btn("Controls", gm.gameplay_panel, gm.controlswithch);
		Btn("RateUs", gm.gameplay_panel, gm.rateusdisplay);
		gm._gear = Add<Scrollbar>("Gear", gm.gameplay_panel);
		gm.levelcoins_text = Add<Text>("LevelCoins", gm.gameplay_panel);
		gm.titltins = Add<insdeactivator>("TiltInstruction", null, false).gameObject;

		gm.pasue_panel = Obj("PausePanel", null, false);
		Btn("Resume", gm.pasue_panel, () => gm.inlevelscenebtn("resume"));
		Btn("Restart", gm.pasue_panel, () => gm.inlevelscenebtn("restart"));
		Btn("Home", gm.pasue_panel, () => gm.inlevelscenebtn("Home"));
		gm.levelcomplete_panel = Obj("CompletePanel", null, false);
		gm.levelcoinsearned = Add<Text>("Earned", gm.levelcomplete_panel);
		Btn("Next", gm.levelcomplete_panel, () => gm.inlevelscenebtn("next"));
		Btn("CompleteHome", gm.levelcomplete_panel, () => gm.inlevelscenebtn("Home"));
		gm.levelfailed_panel = Obj("FailedPanel", null, false);
		Btn("FailedRestart", gm.levelfailed_panel, () => gm.inlevelscenebtn("restart"));
		Btn("FailedHome", gm.levelfailed_panel, () => gm.inlevelscenebtn("Home"));
		gm.rateuspanel = Obj("RateUsPanel", null, false);
		Btn("Later", gm.rateuspanel, () => gm.inlevelscenebtn("later"));
		gm.GuidePanel = Obj("Guide", null, false);
		Btn("GuideOk", gm.GuidePanel, () => { gm.FinishGuide(); gm.GuidePanel.SetActive(false); });

		stonestrigger stones = Solid("StonesTrigger").AddComponent<stonestrigger>();
		stones.stones = new[] { Solid("Stone1", null, "stone"), Solid("Stone2", null, "stone") };
		foreach (GameObject stone in stones.stones)
		{
			// Both stones are kinematic and have no gravity; show prints them as rigidbody
			// isKinematic=True useGravity=False.
			Rigidbody rigidbody = stone.AddComponent<Rigidbody>();
			(rigidbody.isKinematic, rigidbody.useGravity) = (true, false);
		}
		stones.camt = Solid("SafetyTrigger");
		stones.camt2 = Solid("SafetyTrigger2");
		// Both safety triggers open the same SafetyInstruction object.
		stones.camt.AddComponent<CamTrigger>().saftyins = safetyInstruction;
		stones.camt2.AddComponent<CamTrigger>().saftyins = safetyInstruction;
		// TrafficOn and TrafficOff are bare colliders known only by their tags, tta and ttd.
		Solid("TrafficOn", null, "tta");
		Solid("TrafficOff", null, "ttd");
		carAi2[] stops = { Solid("TrafficStop1").AddComponent<carAi2>(), Solid("TrafficStop2").AddComponent<carAi2>() };
		foreach (carAi2 stop in stops)
		{
			stop.horn = stop.gameObject.AddComponent<AudioSource>();
		}
		(traffic.vehicle1triger, traffic.vehicle2triger) = (stops[0].gameObject, stops[1].gameObject);
		GameObject trafficCar = Obj("TrafficCar");
		// Because its rotation is zero, splineMove drives TrafficCar along +z at 5 units a second,
		// which is 0.1 a frame.
		trafficCar.AddComponent<splineMove>();
		Solid("TrafficCarBody", trafficCar, "tcar");
		GameObject aiCar = Obj("AiCar");
		aiCar.AddComponent<NavMeshAgent>();
		aiCar.AddComponent<CarAi>();
		// The object tagged dest at (0, 0, 60) has no collider; a NavMeshAgent sent there from the
		// origin at 3.5 units a second needs about 17 seconds.
		Obj("AiDestination", null, true, "dest").transform.position = new Vector3(0, 0, 60);
		// FallZone and DropTrigger are active colliders carrying lvlfailonexit and
		// deactivatetrigger, which the host's enter, exit and hit commands can reach.
		Solid("FallZone").AddComponent<lvlfailonexit>();
		Solid("DropTrigger").AddComponent<deactivatetrigger>();
	}
}
