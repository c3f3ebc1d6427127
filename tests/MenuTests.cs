/*
 * Checks the splash screen, main menu, vehicle shop and level list by typing clicks and waits into
 * the host. It asserts on the panels shown, the texts, the PlayerPrefs values and the ad lines
 * printed to the console. Each test starts from Start with chosen prefs or ad switches and waits
 * 2.1 seconds to get past the splash. A single Start can be followed by more calls to Start in the
 * same test, to compare runs with different prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;

public class MenuTests
{
	[Fact]
	public void SplashOpensTheMenuTwoSecondsIn()
	{
		Start();
		// The splash moves to the menu between 1.9 and 2.1 seconds, which is why every menu test
		// waits 2.1 first.
		Type("wait 1.9");
		Assert.Equal(0, Application.loadedLevel);
		Type("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("MainMenu"));
		Assert.Equal("0", Text("Coins"));
		// With no prefs saved, only Level1 can be clicked.
		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false },
			Enumerable.Range(1, 10).Select(n => Interactable("Level" + n)));
	}

	[Fact]
	public void MenuStartFollowsThePrefs()
	{
		// The Coins text comes from "totalcoins". Setting Removeads = 1 hides the RemoveAds
		// button, and UnlockAllLevels stays visible while some level is still locked.
		Start(null, ("totalcoins", 2500), ("levels", 3), ("Removeads", 1));
		Type("wait 2.1");
		Assert.Equal("2500", Text("Coins"));
		Assert.True(Interactable("Level4"));
		Assert.False(Interactable("Level5"));
		Assert.False(Shown("RemoveAds"));
		Assert.True(Shown("UnlockAllLevels"));

		Start(null, ("levels", 9));
		Type("wait 2.1");
		Assert.True(Interactable("Level10"));
		Assert.True(Shown("RemoveAds"));
		Assert.False(Shown("UnlockAllLevels"));
	}

	[Fact]
	public void ButtonsMoveBetweenThePanelsAndQuit()
	{
		Start();
		Type("wait 2.1", "click Play");
		Assert.True(Shown("Selection"));
		Assert.False(Shown("MainMenu"));
		Type("click SelectionNext");
		Assert.True(Shown("LevelsPanel"));
		Assert.False(Shown("Selection"));
		Type("click LevelsBack");
		Assert.True(Shown("Selection"));
		Type("click SelectionBack");
		Assert.True(Shown("MainMenu"));
		// The quit panel appears at once, but its interstitial is printed only about 0.2 seconds
		// later.
		Assert.DoesNotContain("interstitial", Type("click Quit"));
		Assert.True(Shown("QuitPanel"));
		Assert.Contains("[ad] interstitial for \"quit\"", Type("wait 0.2"));
		Type("click No");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("QuitPanel"));
		Type("click Quit", "click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundToggleStoresTwoWhenOnAndThreeWhenOff()
	{
		Start();
		Type("wait 2.1", "click Sound");
		// The first click pauses all audio and stores 2, and the second click resumes audio and
		// stores 3.
		Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
		Assert.True(AudioListener.pause);
		Type("click Sound");
		Assert.Equal(3, PlayerPrefs.GetInt("Sound"));
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ShopSellsALockedVehicleForItsPrice()
	{
		Start(null, ("totalcoins", 5000));
		Type("wait 2.1", "click Play", "click NextVehicle");
		Assert.True(Shown("Vehicle1"));
		Assert.False(Shown("Vehicle0"));
		// The price text ends with a space. Vehicle prices are 0, 3000, 6000 and 9000 for vehicles
		// 0 to 3.
		Assert.Equal("3000 ", Text("Price"));
		Assert.True(Shown("LockPanel") && Shown("PriceImage"));
		// While a locked vehicle is shown, SelectionNext cannot be clicked, so the host prints
		// "not interactable" and the Selection panel stays open.
		Assert.Contains("not interactable", Type("click SelectionNext"));
		Assert.True(Shown("Selection"));

		// Vehicle 2 costs 6000, which is more than the 5000 held, so the NoCoins panel opens and
		// the balance does not change.
		Type("click NextVehicle", "click Buy");
		Assert.True(Shown("NoCoins"));
		Assert.Equal(5000, PlayerPrefs.GetInt("totalcoins"));
		Type("click CloseNoCoins");
		Assert.False(Shown("NoCoins"));

		Type("click PreviousVehicle", "click Buy");
		// Buying vehicle 1 takes 5000 − 3000 = 2000 and stores unlock1 = 1. Browsing away and back
		// keeps it unlocked.
		Assert.Equal(2000, PlayerPrefs.GetInt("totalcoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlock1"));
		Assert.False(Shown("LockPanel") || Shown("PriceImage"));
		Assert.True(Interactable("SelectionNext"));
		Type("click NextVehicle", "click PreviousVehicle");
		Assert.False(Shown("LockPanel"));
		Assert.True(Interactable("SelectionNext"));
	}

	[Fact]
	public void ShopWrapsAroundAndPricesEachVehicle()
	{
		Start();
		// Going back from vehicle 0 wraps round to vehicle 3, and going forward from 3 wraps to 0.
		Type("wait 2.1", "click Play", "click PreviousVehicle");
		Assert.True(Shown("Vehicle3"));
		Assert.Equal("9000 ", Text("Price"));
		Assert.True(Shown("LockPanel"));
		Type("click NextVehicle");
		Assert.True(Shown("Vehicle0"));
		Assert.Equal("0 ", Text("Price"));
		Assert.False(Shown("LockPanel"));
		Assert.True(Interactable("SelectionNext"));
		Type("click NextVehicle", "click NextVehicle");
		Assert.Equal("6000 ", Text("Price"));
		Assert.Single(Enumerable.Range(0, 4), i => Shown("Vehicle" + i));
	}

	[Fact]
	public void AnOpenLevelLoadsTheGameThreeSecondsLater()
	{
		Start();
		Type("wait 2.1", "click Play", "click SelectionNext");
		Assert.Contains("Level2 is not interactable", Type("click Level2"));
		Assert.False(Shown("Loading"));
		Type("click Level1");
		Assert.True(Shown("Loading"));
		// The game scene loads between 2.9 and 3.1 seconds after the click, and
		// MM_Manager.lvlnumber records the level that was chosen.
		Type("wait 2.9");
		Assert.Equal(1, Application.loadedLevel);
		Type("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, MM_Manager.lvlnumber);
	}

	[Fact]
	public void StartPanelFollowsTheSwitchesAndTheRatingFlag()
	{
		// The ad switches are a comma-separated list passed to the host through AD_SWITCHES.
		// Together, "showMarket" and "kefu" show both FiveStar and AboutUs.
		Start("showMarket,kefu");
		Type("wait 2.1");
		Assert.True(Shown("FiveStar") && Shown("AboutUs"));
		Assert.Contains("[ad] market", Type("click FiveStar"));
		Assert.Equal(1, PlayerPrefs.GetInt("FiveStar"));
		Assert.False(Shown("FiveStar"));
		Type("click AboutUs");
		Assert.True(Shown("AboutUsPanel"));
		Type("click CloseAboutUs", "click ClockIn");
		Assert.False(Shown("AboutUsPanel"));
		Assert.True(Shown("ClockInPanel"));

		// A stored FiveStar = 1 hides the rating button, AboutUs is hidden without "kefu", and
		// with no switches at all the rating button is hidden too.
		Start("showMarket", ("FiveStar", 1));
		Type("wait 2.1");
		Assert.False(Shown("FiveStar") || Shown("AboutUs"));
		Start();
		Type("wait 2.1");
		Assert.False(Shown("FiveStar"));
	}

	[Fact]
	public void GuidesShowUntilTheLevelsGuideIsFinished()
	{
		Start();
		Type("wait 2.1", "click Play");
		Assert.True(Shown("SelectionGuide"));
		Type("click SelectionGuideOk");
		Assert.False(Shown("SelectionGuide"));
		// A banner ad is printed each time the level list opens, with or without its guide.
		Assert.Contains("[ad] banner", Type("click SelectionNext"));
		Assert.True(Shown("LevelsGuide"));
		Type("click LevelsGuideOk");
		Assert.Equal(1, PlayerPrefs.GetInt("Guide"));
		Assert.False(Shown("LevelsGuide"));
		Assert.Contains("[ad] banner", Type("click LevelsBack", "click SelectionNext"));

		// With Guide = 1 already stored, neither the selection guide nor the levels guide appears.
		Start(null, ("Guide", 1));
		Type("wait 2.1", "click Play");
		Assert.False(Shown("SelectionGuide"));
		Type("click SelectionNext");
		Assert.False(Shown("LevelsGuide"));
	}
}
