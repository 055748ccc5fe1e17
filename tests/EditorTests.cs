/*
 * Both tests paint level 3's board with typed drags after waiting a second, then read the tiles
 * through the TastPaint script on the main camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The map editor (level 3): painting a board, finishing it, and resuming a game on it.
public class EditorTests
{
	const string Loop = "drag 100 100 700 100 700 500 300 500";

	/// <summary>
	/// Destroyed entries convert to false and are dropped, so only tiles that still exist are
	/// counted.
	/// </summary>
	static Transform[] Painted { get { return Camera.main.GetComponent<TastPaint>().waypointSetup.Where(t => t).ToArray(); } }

	[Fact]
	public void DraggingPaintsTilesAndFinishStartsAGameThatResumesOnThem()
	{
		Play.Start(3);
		Assert.True(Play.Shows("texture:painting_hint"));
		Play.Do("wait 1");
		Play.Do(Loop);
		var tiles = Painted;
		Assert.True(tiles.Length > 20);
		Assert.True(Play.Shows("texture:paint_again") && Play.Shows("texture:finish_painting"));
		Assert.False(Play.Shows("texture:painting_hint"));
		for (int i = 1; i < tiles.Length; i++) Assert.True(Vector3.Distance(tiles[i - 1].position, tiles[i].position) > 2);
		Play.Click("finish_painting");
		// Finishing hands the painted tiles, in order, to the game as its first waypoints and
		// saves their count and positions to PlayerPrefs.
		Assert.Equal(tiles, Play.Game.waypoint.Take(tiles.Length));
		Assert.Equal(tiles.Length, PlayerPrefs.GetInt("langeliuSkaicius"));
		Assert.Equal(tiles[5].position.z, PlayerPrefs.GetFloat("langelioVietaZ5"));
		Assert.True(Camera.main.GetComponent<KAMERA_orbit>().enabled);
		Assert.True(Play.Until(() => Play.Shows("texture:roll_dice")));
		Assert.Equal(5, Play.Game.zaidejai.Count(p => Vector3.Distance(p.position, tiles[0].position) < 1.5f));
		Play.Game.SaveAll();
		// Starting level 3 again with the save kept rebuilds the same board and skips painting.
		Play.Start(3, keepSave: true);
		Assert.Equal(tiles.Select(t => t.position.x), Play.Game.waypoint.Select(t => t.position.x));
		Assert.False(Play.Game.mapEditor);
		Assert.False(Play.Shows("texture:painting_hint"));
	}

	[Fact]
	public void RestartClearsThePaintAndContinueRaisesTheMinimum()
	{
		Play.Start(3);
		Play.Do("wait 1");
		Play.Do("drag 100 100 700 100 700 400");
		int painted = Painted.Length;
		Assert.True(painted < 40);
		Play.Click("continue_painting");
		Assert.Equal(painted + 1, Camera.main.GetComponent<TastPaint>().minLangeliai);
		Play.Do("drag 700 400 680 500 600 500");
		Assert.True(Painted.Length > painted + 1);
		Assert.True(Play.Shows("texture:continue_painting"));
		var paint = Camera.main.GetComponent<TastPaint>();
		// Capping the maximum one past the current index makes the next drag stop at that many
		// tiles, and finishing is then offered.
		paint.maxLangeliai = paint.kurisLangelis + 1;
		Play.Click("continue_painting");
		Play.Do("drag 600 500 500 500 400 500");
		Assert.Equal(paint.maxLangeliai, Painted.Length);
		Assert.True(Play.Shows("texture:finish_painting"));
		Play.Click("paint_again");
		Play.Do("wait 0.1");
		Assert.Empty(Painted);
		Assert.Equal(0, paint.kurisLangelis);
		// After paint again, a click with the camera raised to height 150 paints nothing.
		Camera.main.transform.position = new Vector3(0, 150, 0);
		Play.Do("click 400 300");
		Assert.Empty(Painted);
	}
}
