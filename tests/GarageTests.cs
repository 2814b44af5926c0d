/*
 * Drives the level menu, the truck garage and the loading scene through Play, tapping named
 * objects and waiting between steps, then checks the scene reached, saved PlayerPrefs values,
 * static selections such as LevelSelection.selectedLevel, and the names that On reads from output.
 * Saved values and static selections are set after new Play() and before Load, the order every
 * test here keeps. Tap, TapAt and Wait chain, so one line can walk several screens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// Opens the garage with the given balance and waits 1.2 s, the same wait each truck move below
	/// uses.
	/// </summary>
	static Play Garage(int money)
	{
		var play = new Play();
		PlayerPrefs.SetInt("totalMoney", money);
		return play.Load("TruckSelection").Wait(1.2f);
	}

	/// <summary>
	/// Take comes first so the last output line is the one Show just wrote; its space-separated
	/// words are read as the names on screen.
	/// </summary>
	static string[] On(Play play)
	{
		play.Take();
		play.Show();
		return play.Lines.Last().Split(' ');
	}

	[Fact]
	public void LevelSelectionUnlocksTheFirstLevelOnAFreshSave()
	{
		var on = On(new Play("LevelSelection").Wait(0.2f));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevels"));
		Assert.DoesNotContain("levelsL1", on);
		// Range(2, 14) yields levelsL2 through levelsL15: with only level 1 unlocked, those names
		// show in order and levelsL1 does not.
		Assert.Equal(Enumerable.Range(2, 14).Select(i => "levelsL" + i), on.Where(n => n.StartsWith("levelsL")));
	}

	[Fact]
	public void OnlyUnlockedLevelsCanBeChosen()
	{
		var play = new Play();
		PlayerPrefs.SetInt("unlockLevels", 3);
		play.Load("LevelSelection").Wait(0.2f);
		Assert.Equal(new[] { "levelsL4" }, On(play).Where(n => n.StartsWith("levelsL")).Take(1));
		Assert.DoesNotContain("levelsL3", On(play));
		play.Tap("levels4").Wait(0.5f);
		Assert.Equal(("LevelSelection", 0), (play.Scene, LevelSelection.selectedLevel));
		play.Tap("levels3").Wait(0.5f);
		Assert.Equal(("TruckSelection", 3), (play.Scene, LevelSelection.selectedLevel));
		Assert.Equal("Menu", new Play("LevelSelection").Wait(0.2f).Tap("backBtn").Wait(0.5f).Scene);
	}

	[Fact]
	public void GarageStepsThroughTheFiveTrucks()
	{
		var play = Garage(1234);
		Assert.Equal("1234", play.Get<GUIText>("moneyTxt").text);
		var on = On(play);
		Assert.Contains("nextBtn", on);
		Assert.DoesNotContain("PreBtn", on);
		Assert.DoesNotContain("buyBtn", on);
		// Four taps on nextBtn go from truck 2 to truck 5; after each, the camera must sit on
		// posses i and only that truck's allDetails name may show.
		for (int i = 2; i <= 5; i++)
		{
			play.Take();
			play.Tap("nextBtn").Wait(1.2f);
			Assert.Equal("sound swipeSound", play.Lines[0]);
			Assert.Equal(play.Find("posses" + i).transform.position, play.Find("cam").transform.position);
			on = On(play);
			Assert.Equal(new[] { "allDetails" + i }, on.Where(n => n.StartsWith("allDetails")));
			Assert.Contains("buyBtn", on);
			Assert.Contains("PreBtn", on);
		}
		Assert.DoesNotContain("nextBtn", On(play));
		play.Tap("PreBtn").Wait(1.2f);
		Assert.Equal(play.Find("posses4").transform.position, play.Find("cam").transform.position);
	}

	[Fact]
	public void BuyingATruckNeedsItsCost()
	{
		// Starting at 6000 and ending at 1000 means truck 2 costs 5000; with 1000 left the truck 3
		// purchase fails, truck3 stays 0 and StorePage opens instead.
		var play = Garage(6000).Tap("nextBtn").Wait(1.2f).Tap("buyBtn");
		Assert.Equal((1, 1000), (PlayerPrefs.GetInt("truck2"), PlayerPrefs.GetInt("totalMoney")));
		Assert.Equal("1000", play.Get<GUIText>("moneyTxt").text);
		Assert.False(play.Get<GUITexture>("buyBtn").enabled);
		play.Tap("nextBtn").Wait(1.2f).Tap("buyBtn").Wait(0.5f);
		Assert.Equal((0, 1000), (PlayerPrefs.GetInt("truck3"), PlayerPrefs.GetInt("totalMoney")));
		Assert.Equal("StorePage", play.Scene);
	}

	[Fact]
	public void TouchingAnOwnedTruckStartsTheLevelWithIt()
	{
		// (640, 400) is the centre of the stub's 1280 x 800 screen; on an unowned truck the touch
		// changes neither scene nor selectedTruck.
		var locked = Garage(0).Tap("nextBtn").Wait(1.2f).TapAt(640, 400).Wait(0.2f);
		Assert.Equal(("TruckSelection", 0), (locked.Scene, TruckSelection.selectedTruck));
		Assert.Equal("LevelSelection", locked.Tap("backBtn").Wait(0.5f).Scene);

		var play = new Play();
		PlayerPrefs.SetInt("truck2", 1);
		LevelSelection.selectedLevel = 4;
		play.Load("TruckSelection").Wait(1.2f).Tap("nextBtn").Wait(1.2f).TapAt(640, 400);
		Assert.Equal(("Loading", 2, "level4"), (play.Scene, TruckSelection.selectedTruck, Loading.levelName));
	}

	[Fact]
	public void LoadingCountsDotsThenOpensTheLevel()
	{
		var waiting = new Play("Loading");
		var texts = Enumerable.Range(0, 5).Select(_ => waiting.Wait(0.5f).Get<TextMesh>("loadingTxt").text).ToArray();
		Assert.Equal(new[] { "Loading.", "Loading..", "Loading...", "Loading.", "Loading.." }, texts);

		var play = new Play();
		Loading.levelName = "level3";
		// The scene is still Loading at 0.9 s and is level3 at 1.2 s, so the switch falls between
		// the two.
		play.Load("Loading").Wait(0.9f);
		Assert.Equal("Loading", play.Scene);
		Assert.Equal("level3", play.Wait(0.3f).Scene);
	}

	[Fact]
	public void ScreenFittingScalesFontsAndInsets()
	{
		var play = new Play("TruckSelection");
		play.Get<ScaleFonts>("moneyTxt").ratio = 10;
		var fit = play.Get<ScreenResolution>("gui");
		fit.ScreenWidth = 640; fit.ScreenHeight = 400;
		play.Wait(0.1f);
		var text = play.Get<GUIText>("moneyTxt");
		Assert.Equal(128, text.fontSize);
		Assert.Equal((64f, 736f), (text.pixelOffset.x, text.pixelOffset.y));
		var inset = play.Get<GUITexture>("backBtn").pixelInset;
		Assert.Equal((-120f, -60f, 240f, 120f), (inset.x, inset.y, inset.width, inset.height));
	}
}
