/*
 * Checks that tapping the title reaches Menu, and that each registered scene except LevelComplete
 * runs two seconds, stays loaded and logs no exception.
 */
using System.Linq;
using Xunit;

public class StartTests
{
	[Fact]
	public void TappingTheTitleOpensTheMenu()
	{
		var play = new Play("TitlePage").Tap("tapToContinue").Wait(1);
		Assert.Equal(new[] { "scene TitlePage", "scene Menu" }, play.Lines.FindAll(l => l.StartsWith("scene ")));
	}

	[Fact]
	public void EveryScenePlaysTwoSecondsWithoutAnException()
	{
		foreach (var scene in Scenes.Names.Where(n => n != "LevelComplete"))
		{
			var play = new Play(scene).Wait(2);
			Assert.Equal(scene, play.Scene);
			Assert.DoesNotContain(play.Lines, l => l.StartsWith("exception"));
		}
	}
}
