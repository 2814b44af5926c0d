/*
 * Plays Menu and the other front-end scenes and checks their opening sequence, where each button
 * leads, the shared menu music and the store's billing requests. Menu() waits 6.5 seconds so the
 * opening tweens have finished before positions are read. Tests that check a tap call Take first,
 * so the lines they assert come only from that tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Play Menu() => new Play("Menu").Wait(6.5f);

	[Fact]
	public void MenuStartsWithAnAdTheMusicAndButtonsTweenedIn()
	{
		var play = Menu();
		// The first three lines come in a fixed order: the scene load, then the music, then the
		// menu ad.
		Assert.Equal(new[] { "scene Menu", "sound menuMusic", "ad MENU" }, play.Lines.Take(3));
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), play.Find("playBtn").transform.position);
		Assert.Equal(0.3f, play.Find("storeBtn").transform.position.x);
		Assert.Equal(0.5f, play.Find("settingsBtn").transform.position.x);
		Assert.Equal(0.7f, play.Find("mgBtn").transform.position.x);
		Assert.Equal(0.5f, play.Get<GUITexture>("achBtn").color.a);
		Assert.Equal(-2, play.Find("title").transform.position.y);
		Assert.Equal(-8, play.Find("mainCamera").transform.position.z);
	}

	[Theory]
	[InlineData("playBtn", "LevelSelection")]
	[InlineData("settingsBtn", "SettingsPage")]
	[InlineData("storeBtn", "StorePage")]
	public void MenuButtonsOpenTheirScreenAfterTheFade(string button, string scene)
	{
		var play = Menu();
		play.Take();
		play.Tap(button);
		// A tap plays the button sound and shrinks the button at once. The fade is more than half
		// done after 0.2 seconds, and the new scene loads before 0.4 seconds.
		Assert.Equal("sound buttonSound", play.Lines[0]);
		Assert.True(play.Find(button).transform.localScale.x < 1);
		play.Wait(0.2f);
		Assert.True(play.Get<GUITexture>("BgFadeObj").color.a > 0.5f);
		Assert.Equal("Menu", play.Scene);
		play.Wait(0.2f);
		Assert.Equal(scene, play.Scene);
	}

	[Fact]
	public void MoreGamesButtonShowsMoreGames()
	{
		var play = Menu();
		play.Take();
		play.Tap("mgBtn");
		Assert.Equal(new[] { "sound buttonSound", "more games" }, play.Lines);
	}

	[Fact]
	public void MenuMusicPlaysThroughTheMenusAndStopsAtLoading()
	{
		// The music survives every menu scene load: bgPlaying stays set, exactly one object
		// carries an AudioSource, and "sound menuMusic" is printed once in all. Loading the
		// Loading scene stops the music and removes menuMusic.
		var play = new Play("Menu").Wait(0.5f);
		foreach (var scene in new[] { "LevelSelection", "TruckSelection", "StorePage", "SettingsPage", "Menu" })
		{
			play.Load(scene).Wait(0.5f);
			Assert.True(MenuCs.bgPlaying);
			Assert.Single(EngineHost.Objects, o => o.GetComponent<AudioSource>() != null);
		}
		Assert.Equal(1, play.Lines.Count(l => l == "sound menuMusic"));
		play.Load("Loading").Wait(0.1f);
		Assert.False(MenuCs.bgPlaying);
		Assert.Null(play.Find("menuMusic"));
	}

	[Fact]
	public void MoreGamesIconsAndTheTitleCameraAnimate()
	{
		// Checks that the more-games sprites are set and the icon's scale has changed. It also
		// checks that the TitlePage camera leaves its start within two seconds and that neither
		// scene prints an exception.
		var play = Menu();
		Assert.NotNull(play.Get<SpriteRenderer>("type1").sprite);
		Assert.NotNull(play.Get<SpriteRenderer>("type4").sprite);
		Assert.NotEqual(1, play.Find("MGIcon").transform.localScale.x);
		var title = new Play("TitlePage").Wait(2);
		Assert.NotEqual(new Vector3(0, 1, -10), title.Find("mainCamera").transform.position);
		Assert.DoesNotContain(play.Lines.Concat(title.Lines), l => l.StartsWith("exception"));
	}

	[Fact]
	public void SettingsButtonsGoHomeOrShowMoreGames()
	{
		foreach (var button in new[] { "closeBtn", "homeBtn" })
			Assert.Equal("Menu", new Play("SettingsPage").Wait(0.5f).Tap(button).Wait(0.5f).Scene);
		Assert.Contains("more games", new Play("SettingsPage").Wait(0.5f).Tap("mgBtn").Lines);
	}

	[Fact]
	public void StoreClosesBackToWhereItWasOpened()
	{
		// Closing the store returns to the scene it was opened from: Menu, or TruckSelection when
		// opened there.
		Assert.Equal("Menu", Menu().Tap("storeBtn").Wait(0.5f).Tap("closeBtn").Wait(0.5f).Scene);
		var garage = new Play("TruckSelection").Wait(0.5f);
		Assert.Equal("TruckSelection", garage.Load("StorePage").Wait(0.5f).Tap("closeBtn").Wait(0.5f).Scene);
	}

	[Fact]
	public void EachStoreButtonAsksForItsOwnProduct()
	{
		// Button btnN asks for the SKU at index N-1 of allSkus. With nothing paid, each tap prints
		// exactly one billing line, and that line is a refusal.
		var play = new Play("StorePage").Wait(0.5f);
		for (int i = 0; i < 5; i++)
		{
			play.Take();
			play.Tap("btn" + (i + 1));
			Assert.Contains("billing " + IntegerInApps.Instance.allSkus[i] + " refused: unpaid", play.Lines);
			Assert.Single(play.Lines, l => l.StartsWith("billing"));
		}
	}
}
