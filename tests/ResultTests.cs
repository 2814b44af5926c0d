/*
 * Checks the LevelComplete and LevelFailed screens after a level has loaded. Completed writes
 * unlockLevels and money 100 after the constructor's reset and before the level loads, so the
 * result screen reads those values.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
	static Play Completed(string level, int unlocked)
	{
		var play = new Play();
		PlayerPrefs.SetInt("unlockLevels", unlocked);
		PlayerPrefs.SetInt("totalMoney", 100);
		return play.Load(level).Wait(0.1f).Load("LevelComplete").Wait(1.5f);
	}

	[Fact]
	public void NewLevelEarnsItsFullScoreAndUnlocksTheNext()
	{
		// level1 with one level unlocked is new: it scores 500, and money goes from 100 to 600.
		// Level 2 is then unlocked and selected, and the ad line comes before Ach1.
		var play = Completed("level1", 1);
		Assert.Equal(("500", "500", "600"), (play.Get<GUIText>("levelScoreTxt").text, play.Get<GUIText>("totalScoreTxt").text, play.Get<GUIText>("totalMoney").text));
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("unlockLevels"), LevelSelection.selectedLevel));
		var ad = play.Lines.IndexOf("ad LEVEL_COMPLETE");
		Assert.True(ad >= 0 && play.Lines.IndexOf("Ach1") > ad);
	}

	[Fact]
	public void ReplayedLevelEarnsHalf()
	{
		// With three levels unlocked, level1 is a replay: it scores 250 and money goes to 350.
		// unlockLevels stays 3, and level 2 is selected. After level15 the screen moves on to Menu
		// by itself.
		var play = Completed("level1", 3);
		Assert.Equal(("250", "350"), (play.Get<GUIText>("levelScoreTxt").text, play.Get<GUIText>("totalMoney").text));
		Assert.Equal((3, 2), (PlayerPrefs.GetInt("unlockLevels"), LevelSelection.selectedLevel));
		Assert.Equal("Menu", Completed("level15", 15).Scene);
	}

	[Fact]
	public void LevelCompleteButtons()
	{
		Assert.Equal("TruckSelection", Completed("level1", 1).Tap("nextBtn").Wait(0.5f).Scene);
		Assert.Equal("Menu", Completed("level1", 1).Tap("homeBtn").Wait(0.5f).Scene);
		// replyBtn reloads level6 through Loading and sets selectedLevel to 6.
		var replay = Completed("level6", 1).Tap("replyBtn");
		Assert.Equal(("Loading", "level6", 6), (replay.Scene, Loading.levelName, LevelSelection.selectedLevel));
		var play = Completed("level1", 1);
		play.Take();
		play.Tap("fbBtn").Tap("mgBtn");
		Assert.Equal(new[] { "share", "more games" }, play.Lines);
	}

	[Fact]
	public void LevelFailedShowsItsAdAndRetriesOrGoesHome()
	{
		var play = new Play("level3").Wait(0.1f).Load("LevelFailed").Wait(1.2f);
		Assert.Contains("ad LEVEL_FAIL", play.Lines);
		play.Take();
		play.Tap("mgBtn");
		Assert.Equal(new[] { "more games" }, play.Lines);
		play.Tap("retryBtn");
		Assert.Equal(("Loading", "level3"), (play.Scene, play.Wait(1.2f).Scene));
		Assert.Equal("Menu", new Play("level3").Wait(0.1f).Load("LevelFailed").Wait(1.2f).Tap("homeBtn").Wait(0.5f).Scene);
	}
}
