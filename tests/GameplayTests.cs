/*
 * Drives the truck game through its levels by typing commands into a shared host and checking what
 * each step shows, freezes, prints or stores. Each test first calls Start to reset PlayerPrefs and
 * the static state, then Level to pass the menu and load a level. Drive then clears the two
 * instruction pop-ups that freeze levels from 2 on. Timings are checked by pairs of waits on
 * either side of an expected moment. The scene number is 0 for the splash, 1 for the menu and 2
 * for the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Session;

public class GameplayTests
{
	[Fact]
	public void LevelStartsAtItsPlaceFrozenUntilTheInstructionsAreRead()
	{
		// A "levels" value of 9 opens every level in the menu, because level n+1 unlocks once the
		// value reaches n. For example, 3 opens Level4, as the menu tests show.
		Start(null, ("levels", 9));
		Level(4);
		// The level's Start marker fixes where the truck is placed, and its position and rotation
		// are compared exactly.
		Transform truck = Get("Truck").transform, start = Get("Start4").transform;
		Assert.Equal(start.position, truck.position);
		Assert.Equal(start.rotation, truck.rotation);
		Assert.True(Shown("Level4") && Shown("Truck") && Shown("Instruction4"));
		Assert.Equal("TruckBody", Look("Body").name);
		// Frozen means Time.timeScale is below 0.001, so the level sits paused while its
		// instruction is up.
		Assert.True(Frozen);
		Type("click Instruction4");
		Assert.False(Frozen);
		Assert.False(Shown("Instruction4"));
		// The camera pop-up appears between 1.4 and 1.6 seconds after the instruction closes,
		// which is why Drive waits 1.6 before clicking CameraOk.
		Type("wait 1.4");
		Assert.False(Shown("CameraInstruction"));
		Type("wait 0.2");
		Assert.True(Shown("CameraInstruction"));
		Assert.True(Frozen);
		Type("click CameraOk");
		Assert.False(Frozen || Shown("CameraInstruction"));
	}

	[Fact]
	public void RewardAndTimeLimitFollowTheLevel()
	{
		// Both tables are indexed by level minus one, so level 7 pays 4500 and has a 325-second
		// limit.
		int[] rewards = { 1000, 1000, 1000, 2000, 2000, 2000, 4500, 4500, 5000, 5000 };
		int[] limits = { 170, 130, 145, 200, 135, 225, 325, 340, 360, 330 };
		for (int n = 1; n <= 10; n++)
		{
			Start(null, ("levels", 9));
			Level(n);
			// Level 1 needs 14 seconds to get through its intro, which the next test places at
			// about 13.6, before its timer is up.
			Type(n == 1 ? "wait 14" : "show");
			// The expected timer text is one second below the limit, in minutes and zero-padded
			// seconds. For level 4 the limit is 200, which gives 199 and the text "3:19".
			int shown = limits[n - 1] - 1;
			Assert.Equal($"{shown / 60}:{shown % 60:00}", Text("Timer"));
			Type($"enter Truck Finish{n}");
			Assert.Equal(rewards[n - 1].ToString(), Text("Earned"));
		}
	}

	[Fact]
	public void LevelOnePlaysItsIntroThenTheGuideOrTheInstruction()
	{
		Start();
		Level(1);
		Assert.True(Shown("Level1Display") && Shown("DisplayTruck") && Shown("DisplayPanel"));
		Assert.False(Shown("Truck") || Shown("Gameplay") || Shown("RccCamera"));
		// The intro plays at half speed.
		Assert.Equal(0.5f, Time.timeScale);
		float turned = Get("DisplayTruck").transform.rotation.eulerAngles.y, wheel = Get("DisplayWheels").transform.rotation.eulerAngles.x;
		Type("wait 13");
		Assert.True(Shown("DisplayTruck"));
		Assert.NotEqual(turned, Get("DisplayTruck").transform.rotation.eulerAngles.y);
		Assert.NotEqual(wheel, Get("DisplayWheels").transform.rotation.eulerAngles.x);
		Type("wait 0.6");
		Assert.True(Shown("Truck") && Shown("RccCamera") && Shown("Gameplay") && Shown("Level1Arrows"));
		Assert.False(Shown("Level1Display") || Shown("Guide"));
		// Once the intro has given way to gameplay, the first-time guide appears within a further
		// 4.1 seconds.
		Type("wait 4.1");
		Assert.True(Shown("Guide"));
		Type("click GuideOk");
		// Dismissing the in-level guide stores Guide = 1, the same flag the menu's levels guide
		// sets.
		Assert.Equal(1, PlayerPrefs.GetInt("Guide"));
		Assert.False(Shown("Guide"));

		// With Guide already set, the restarted level shows Level1Instruction instead, and 18
		// seconds covers the replayed intro plus that delay.
		Type("click Pause", "click Restart", "wait 18");
		Assert.True(Shown("Level1Instruction"));
		Assert.False(Shown("Guide"));
	}

	[Fact]
	public void FinishOfThisLevelCompletesItAndPaysOnceInTheMenu()
	{
		Start(null, ("levels", 1));
		Level(2);
		// Level3 is switched on by hand so that its finish can be entered. Reaching another
		// level's finish must not complete level 2.
		Get("Level3").SetActive(true);
		Type("enter Truck Finish3");
		Assert.False(Shown("CompletePanel"));
		// Type returns only the text printed by these commands, so the ad line can be matched
		// here.
		string printed = Type("enter Truck Finish2");
		Assert.Contains("[ad] interstitial for \"end\"", printed);
		Assert.True(Shown("CompletePanel"));
		Assert.False(Shown("Gameplay"));
		Assert.Equal("1000", Text("Earned"));
		Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
		// Completing level 2 with "levels" at 1 raises it to 2, which opens Level3 in the menu.
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Type("click Next");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("Selection"));
		Assert.False(Shown("MainMenu"));
		Assert.Equal("1000", Text("Coins"));
		Assert.True(Interactable("Level3"));
		// The coin count is read again after replaying level 2 and going home without finishing.
		// It stays at 1000, so the earlier reward is not added a second time.
		Type("click SelectionNext", "click Level2", "wait 3.1", "click Pause", "click Home");
		Assert.Equal("1000", Text("Coins"));
		Assert.True(Shown("MainMenu"));

		// With progress already at 5, completing level 2 leaves "levels" at 5 and does not lower
		// it.
		Start(null, ("levels", 5));
		Level(2);
		Type("enter Truck Finish2");
		Assert.Equal(5, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void TimeOutOrAFallFailsTheLevel()
	{
		Start(null, ("levels", 9));
		Level(5);
		Drive(5);
		// Level 5 has a 135-second limit, so the failure is expected within the second wait and
		// not during the first.
		Type("wait 130");
		Assert.False(Shown("FailedPanel"));
		Type("wait 3");
		Assert.True(Shown("FailedPanel"));
		Assert.False(Shown("Gameplay"));

		Start(null, ("levels", 9));
		Level(3);
		// Entering FallZone with the truck's tank fails the level at once, with no timer involved.
		Type("enter TankTop FallZone");
		Assert.True(Shown("FailedPanel"));
		Type("click FailedHome");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StoneHitExplodesBlackensAndFailsThenRestartMakesItWhite()
	{
		Start(null, ("levels", 9));
		Level(2);
		Drive(2);
		Type("hit Stone1 Truck");
		Assert.True(Shown("Explosion(Clone)"));
		// The body stays white for at least 0.7 seconds after the explosion and is black by 0.9
		// seconds. The failed panel follows between 2.9 and 3.1 seconds after the hit.
		Type("wait 0.7");
		Assert.Equal(Color.white, Look("Body").color);
		Type("wait 0.2");
		Assert.Equal(Color.black, Look("Body").color);
		Assert.Equal(Color.black, Look("TankTop").color);
		Type("wait 2");
		Assert.False(Shown("FailedPanel"));
		Type("wait 0.2");
		Assert.True(Shown("FailedPanel"));
		Assert.False(Shown("Gameplay"));
		// The 0.1-second wait lets the scene reload finish. The white materials afterwards show
		// that the blackening does not carry over to the new scene.
		Type("click FailedRestart", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Shown("Level2") && Shown("Instruction2"));
		Assert.Equal(Color.white, Look("Body").color);
		Assert.Equal(Color.white, Look("TankTop").color);
	}

	[Fact]
	public void PauseFreezesUntilResumeRestartOrHome()
	{
		Start(null, ("levels", 9));
		Level(3);
		Drive(3);
		Assert.Contains("[ad] interstitial for \"pause\"", Type("click Pause"));
		Assert.True(Shown("PausePanel") && Frozen);
		Assert.False(Shown("Gameplay"));
		Type("click Resume");
		Assert.False(Shown("PausePanel") || Frozen);
		Assert.True(Shown("Gameplay"));
		Type("click Pause", "click Restart", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Shown("Level3") && Shown("Instruction3") && !Shown("PausePanel"));
		Drive(3);
		Type("click Pause", "click Home");
		Assert.Equal(1, Application.loadedLevel);
		// Going home from the pause panel resets the time scale to 1, so the menu runs at normal
		// speed.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DrivingControlsSetGearLightsSoundsAndSteering()
	{
		Start(null, ("levels", 9));
		Level(2);
		Drive(2);
		GameManager gm = Get("GameManager").GetComponent<GameManager>();
		Type("click Reverse");
		// The gear scrollbar reads 1 for reverse and 0 for drive. Only the chosen button takes the
		// GameManager's secondary colour, and the other turns white.
		Assert.Equal(1, Get("Gear").GetComponent<Scrollbar>().value);
		Assert.Equal(gm.secondary, Get("Reverse").GetComponent<Image>().color);
		Assert.Equal(Color.white, Get("Drive").GetComponent<Image>().color);
		Assert.True(Get("ReverseBeep").GetComponent<AudioSource>().isPlaying);
		Type("click Drive");
		Assert.Equal(0, Get("Gear").GetComponent<Scrollbar>().value);
		Assert.Equal(gm.secondary, Get("Drive").GetComponent<Image>().color);
		Assert.Equal(Color.white, Get("Reverse").GetComponent<Image>().color);
		Assert.False(Get("ReverseBeep").GetComponent<AudioSource>().isPlaying);
		Type("click Horn");
		Assert.True(Get("HornSound").GetComponent<AudioSource>().isPlaying);
		Type("click DoubleIndicator");
		Assert.True(Shown("Indicators") && Shown("Indicators2"));
		Type("click DoubleIndicator");
		Assert.False(Shown("Indicators") || Shown("Indicators2"));

		RCC_Settings rcc = RCC_Settings.instance;
		// Each click of Controls moves to the next steering mode: first neither wheel nor tilt,
		// then tilt with its hint, then the steering wheel. The tilt hint hides within 3 seconds.
		Type("click Controls");
		Assert.False(rcc.useSteeringWheelForSteering || rcc.useAccelerometerForSteering);
		Type("click Controls");
		Assert.True(rcc.useAccelerometerForSteering && Shown("TiltInstruction"));
		Assert.False(rcc.useSteeringWheelForSteering);
		Type("wait 3");
		Assert.False(Shown("TiltInstruction"));
		Type("click Controls");
		Assert.True(rcc.useSteeringWheelForSteering);
		Assert.False(rcc.useAccelerometerForSteering);
	}

	[Fact]
	public void RateUsFreezesAndLaterCompletesTheLevel()
	{
		Start(null, ("levels", 9));
		Level(3);
		Drive(3);
		Type("click RateUs");
		Assert.True(Shown("RateUsPanel") && Frozen);
		Assert.False(Shown("Gameplay"));
		// Choosing Later on the rating panel completes the level, paying level 3's 1000 coins.
		Type("click Later");
		Assert.False(Shown("RateUsPanel"));
		Assert.True(Shown("CompletePanel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void RefuellingHandsLevelTwoToTheSecondTruck()
	{
		Start(null, ("levels", 9));
		Level(2);
		Drive(2);
		// The drop trigger is hidden in level 2 and active in level 3, as the hazard test checks.
		Assert.False(Shown("DropTrigger"));
		Type("enter Truck FuelStation");
		Assert.False(Shown("Truck"));
		Assert.True(Shown("DramaScene") && Shown("OilFilling"));
		// The refuelling scene lasts between 7.9 and 8.1 seconds before the second truck takes
		// over.
		Type("wait 7.9");
		Assert.False(Shown("SecondTruck"));
		Type("wait 0.2");
		Assert.False(Shown("DramaScene") || Shown("OilFilling"));
		// The fuel station's collider is disabled, so driving into it again cannot restart the
		// scene.
		Assert.False(Get("FuelStation").GetComponent<Collider>().enabled);
		Assert.True(Shown("SecondTruck") && Shown("Level2Arrows"));
		// The camera is placed at the second truck's position, not the first truck's.
		Assert.Equal(Get("SecondTruck").transform.position, Get("RccCamera").transform.position);
		Type("wait 2");
		Assert.True(Shown("Level2Instruction"));
		Type("click Level2Instruction");
		Assert.False(Shown("Level2Instruction"));
		Type("enter SecondTruck Finish2");
		Assert.True(Shown("CompletePanel"));
	}

	[Fact]
	public void HazardsAndTrafficAnswerTheTruck()
	{
		Start(null, ("levels", 9));
		Level(3);
		Drive(3);
		Assert.True(Shown("DropTrigger"));
		Type("enter Truck SafetyTrigger");
		Assert.True(Shown("SafetyInstruction") && Frozen);
		// The safety trigger hides itself after one use, and the stones trigger hides the second
		// safety trigger.
		Assert.False(Shown("SafetyTrigger"));
		Type("click SafetyInstruction");
		Assert.False(Shown("SafetyInstruction") || Frozen);
		Type("enter Truck StonesTrigger");
		Rigidbody stone = Get("Stone2").GetComponent<Rigidbody>();
		// Entering the stones trigger releases the stones: each one stops being kinematic and
		// falls under gravity.
		Assert.True(!stone.isKinematic && stone.useGravity);
		Assert.False(Shown("SafetyTrigger2"));

		Type("enter Truck TrafficOff");
		Assert.False(Shown("TrafficStop1") || Shown("TrafficStop2"));
		Type("enter Truck TrafficOn");
		Assert.True(Shown("TrafficStop1") && Shown("TrafficStop2"));
		// A traffic car's body inside an active stop is held in place and the stop plays its
		// sound. Leaving the stop lets the car move on.
		Type("enter TrafficCarBody TrafficStop1");
		Vector3 held = Get("TrafficCar").transform.position;
		Assert.True(Get("TrafficStop1").GetComponent<AudioSource>().isPlaying);
		Type("wait 1");
		Assert.Equal(held, Get("TrafficCar").transform.position);
		Type("exit TrafficCarBody TrafficStop1", "wait 1");
		Assert.NotEqual(held, Get("TrafficCar").transform.position);

		Transform car = Get("AiCar").transform, destination = Get("AiDestination").transform;
		float far = Vector3.Distance(car.position, destination.position);
		Type("wait 1");
		// The AI car must get more than 3 units closer to its destination in one second.
		Assert.True(Vector3.Distance(car.position, destination.position) < far - 3);
	}

	[Fact]
	public void TruckBodyTakesTheChosenVehiclesMaterial()
	{
		// Setting unlock2 = 1 makes vehicle 2 selectable. Two NextVehicle clicks move from vehicle
		// 0 to vehicle 2, whose material, named "Red", replaces the default "TruckBody".
		Start(null, ("levels", 9), ("unlock2", 1));
		Type("wait 2.1", "click Play", "click NextVehicle", "click NextVehicle", "click SelectionNext", "click Level3", "wait 3.1");
		Assert.Equal("Red", Look("Body").name);
	}
}
