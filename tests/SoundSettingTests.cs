/*
 * Taps the settings sound button twice, checking that it flips Sound and DBg in opposite
 * directions and that menu music follows DBg. It then loads level1 with Sound on and off to check
 * levelSound.
 */
using UnityEngine;
using Xunit;

public class SoundSettingTests
{
	[Fact]
	public void TheSoundButtonTurnsLevelSoundsOnAndMenuMusicOff()
	{
		var play = new Play("Menu").Wait(0.5f).Load("SettingsPage").Wait(0.5f).Tap("soundBtn").Wait(0.2f);
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("DBg")));
		Assert.True(MenuCs.bgPlaying);
		Assert.NotNull(play.Find("menuMusic"));

		play.Tap("soundBtn").Wait(0.2f);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("DBg")));
		Assert.False(MenuCs.bgPlaying);
		Assert.Null(play.Find("menuMusic"));

		PlayerPrefs.SetInt("Sound", 1);
		play.Load("level1").Wait(0.2f);
		Assert.True(play.Find("levelSound").activeInHierarchy);
		Assert.Contains("sound levelSound", play.Lines);
		PlayerPrefs.SetInt("Sound", 0);
		Assert.False(play.Load("level1").Wait(0.2f).Find("levelSound").activeInHierarchy);
	}
}
