/*
 * Checks that GSConfig.checkAchievments, with four levels unlocked in the saved values, logs
 * exactly "Ach1" then "Ach2" and nothing more.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	[Fact]
	public void FourUnlockedLevelsReachTheFirstTwoAchievements()
	{
		var lines = new List<string>();
		EngineHost.Reset();
		EngineHost.Output = lines.Add;
		PlayerPrefs.SetInt("unlockLevels", 4);
		GSConfig.checkAchievments();
		Assert.Equal(new[] { "Ach1", "Ach2" }, lines);
	}
}
