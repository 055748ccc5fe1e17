/*
 * Opens the main menu with no save, where resume is not drawn, and loads level 4, whose board has
 * 30 tiles.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void NewGameOpensTheLevelButtonsAndALevelButtonLoadsItsBoard()
	{
		Play.Start(0);
		Assert.False(Play.Shows("texture:resume"));
		Play.Click("new_game");
		Play.Click("level_4");
		Assert.True(Play.Shows("loading..."));
		Play.Do("wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(30, Play.Game.waypoint.Length);
	}
}
