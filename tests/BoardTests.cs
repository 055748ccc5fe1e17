/*
 * Each test starts a board level through Play, acts only as the host would, by clicking drawn
 * buttons and typing commands such as wait, key and click, and then reads state from the
 * controller, its tiles and its pieces. Play.Game finds the controller by tag on every use, so a
 * test that reloads a level reads the new one. Play.Start clears PlayerPrefs, so each test begins
 * with no save. Most tests begin with NewGame so that the roll card is already drawn when they
 * click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs on a board: a new game, turns, tiles, laps, bankruptcy, the end, menus, keys, saves.
public class BoardTests
{
	/// <summary>
	/// Colour of a tile with no owner: tile 1 of a new board has it, and tile 7 returns to it when
	/// sold.
	/// </summary>
	static readonly Color Grey = new Color(0.8f, 0.8f, 0.8f);

	/// <summary>
	/// Reads the controller's private turn index by reflection; it counts from 0, where 0 is the
	/// human, while the player numbers passed to GetPinigai start at 1.
	/// </summary>
	static int Turn { get { return Play.Field<int>(Play.Game, "kurioZaidejoEile"); } }

	// Starts level 1 and waits for the camera, until the human's roll card shows.
	static void NewGame(int seed = 1)
	{
		Play.Start(1, seed);
		Assert.True(Play.Until(() => Play.Shows("texture:roll_dice")));
	}

	static void RollAndWalk()
	{
		// With seed 1 the die shows 3, so the human's piece stops on tile 3; the wait ends once
		// player 0's AiRinkimai sets zmogusGalvoja.
		Play.Click("roll_dice");
		Assert.True(Play.Until(() => Play.Player(0).zmogusGalvoja));
	}

	[Fact]
	public void ANewGameSetsOutFivePiecesOnTileZeroWithTheirMoney()
	{
		Play.Start(2);
		var game = Play.Game;
		var pieces = game.zaidejai.Select(p => p.position).ToArray();
		Assert.Equal(5, pieces.Length);
		Assert.Equal(5, pieces.Distinct().Count());
		Assert.All(pieces, p => Assert.True(Vector3.Distance(p, game.waypoint[0].position) < 1.5f));
		// Piece i takes colour i + 1 of zaidejuSpalva, so the pieces' colours start at index 1.
		for (int i = 0; i < 5; i++) Assert.Equal(game.zaidejuSpalva[i + 1], game.zaidejai[i].renderer.material.color);
		Assert.Equal(Grey, game.waypoint[1].renderer.material.color);
		Assert.True(Play.Shows("20"));
		Assert.Equal("KameraZoom", Camera.main.animation.playing);
	}

	[Fact]
	public void AHumanRollsWalksAndBuildsAnOffice()
	{
		NewGame();
		RollAndWalk();
		Assert.Equal("anim_3", Play.Game.kauliukas.animation.playing);
		Assert.Equal(3, Play.Game.ZaidejuVieta[0]);
		Assert.Equal(Play.Game.waypoint[3].position.x, Play.Game.zaidejai[0].position.x, 2);
		Play.Do("wait 0.1");
		Assert.Equal(new[] { "5", "5", "0" }, Engine.Drawn.Where(e => e.kind == "Label").Select(e => e.content));
		Assert.Equal(new[] { "texture:build_office", "texture:plant_trap", "texture:skip" },
			Engine.Drawn.Where(e => e.kind == "Button" && e.rect.y > 500 && e.rect.x < 700).Select(e => e.content));
		Play.Click("build_office");
		// The human's 20 falls to 15, so the office cost 5, and tile 3 records owner 1 with value
		// 1.
		Assert.Equal(15, Play.Game.GetPinigai(1));
		Assert.Equal(1, Play.Tile(3).langelioZaidejas);
		Assert.Equal(1, Play.Tile(3).langelioReiksme);
		Assert.Equal(Color.red, Play.Game.waypoint[3].renderer.material.color);
		Assert.True(Play.Until(() => Turn == 1, 1));
	}

	[Fact]
	public void ComputersTakeTheirTurnsInOrderAtDoubleSpeedAndARoundWraps()
	{
		NewGame();
		RollAndWalk();
		Play.Click("skip");
		Assert.Equal(20f, Play.Field<float>(Play.Game.zaidejai[1].GetComponent<FigureliuJudintojas>(), "speed"));
		Assert.Equal(10f, Play.Field<float>(Play.Game.zaidejai[0].GetComponent<FigureliuJudintojas>(), "speed"));
		Assert.True(Play.Until(() => Turn == 1, 1));
		var seen = new System.Collections.Generic.List<int>();
		Assert.True(Play.Until(() =>
		{
			// A turn index is added only when it changes, so the list is the order of turns; no
			// roll card may show while a computer plays.
			if (seen.Count == 0 || seen.Last() != Turn) seen.Add(Turn);
			Assert.False(Turn > 0 && Play.Shows("texture:roll_dice"));
			return Turn == 0;
		}, 60));
		Assert.Equal(new[] { 1, 2, 3, 4, 0 }, seen);
		Assert.Equal(1, Play.Field<int>(Play.Game, "ZaidimoTuras"));
		Assert.True(Play.Game.zaidejai.Skip(1).All(p => Vector3.Distance(p.position, Play.Game.waypoint[0].position) > 1.5f));
		Assert.Equal(1, PlayerPrefs.GetInt("Zaidimas"));
	}

	[Fact]
	public void AnotherPlayersOfficeCostsATollAndMayBeDemolished()
	{
		NewGame();
		// Player 2 owns tiles 2 to 12, so the human's roll of 3 lands on another player's office.
		for (int i = 2; i <= 12; i++) Play.Own(i, 2, 1);
		RollAndWalk();
		// The toll takes 1 from the human, 20 to 19, and the owner is still at 20.
		Assert.Equal(19, Play.Game.GetPinigai(1));
		Assert.Equal(20, Play.Game.GetPinigai(2));
		Play.Do("wait 0.1");
		Assert.True(Play.Shows("texture:office_toll"));
		var text = Engine.Objects.Single(o => o.name == "textasSkrenda");
		Assert.Equal("-1", text.GetComponent<TextMesh>().text);
		Assert.Equal(Color.red, text.renderer.material.color);
		Play.Do("click 400 300");
		Play.Do("wait 0.1");
		// Demolishing after the popup closes costs 15, 19 down to 4, and makes the human the owner
		// of tile 3.
		Play.Click("demolish");
		Assert.Equal(4, Play.Game.GetPinigai(1));
		Assert.Equal(1, Play.Tile(3).langelioZaidejas);
		Play.Do("wait 1.5");
		Assert.True(text.renderer.material.color.a < 1);
		Play.Do("wait 0.5");
		Assert.False(text);
	}

	[Fact]
	public void PassingTileZeroPaysTheLapBonusInAPopupAndGrowsTraps()
	{
		NewGame();
		var game = Play.Game;
		// Tile 5 goes to the human with value 2 and extra value 1, and the piece is set on tile 22
		// so the roll of 3 passes tile 0.
		Play.Own(5, 1, 2, 1);
		game.GautiZVieta(0, 22);
		var mover = game.zaidejai[0].GetComponent<FigureliuJudintojas>();
		mover.currentWaypoint = 22;
		mover.AtsirastiVietoje(game.ZaidejuVieta);
		RollAndWalk();
		Play.Do("wait 0.1");
		Assert.True(Play.Shows("texture:lap_bonus"));
		Assert.True(Play.Shows("6"));
		// 20 plus the lap bonus of 6 makes 26; tile 5's extra value grows from 1 to 2 and its trap
		// scales to 0.4.
		Assert.Equal(26, game.GetPinigai(1));
		Assert.Equal(2, Play.Tile(5).langelioPapildomaReiksme);
		Assert.Equal(0.4f, Play.Tile(5).mina.localScale.x, 3);
		Assert.False(Play.Shows("texture:build_office"));
		Play.Do("click 400 300");
		Play.Do("wait 0.1");
		Assert.False(Play.Shows("texture:lap_bonus"));
		Assert.True(Play.Shows("texture:skip"));
	}

	[Fact]
	public void APlayerStillBelowZeroAfterTheSaleIsOutAndSkipped()
	{
		NewGame();
		var game = Play.Game;
		Play.Own(7, 2, 1);
		game.PridetiPinigu(2, -30);
		// 20 minus 30 is -10; selling tile 7 gives back 5, so the owner ends at -5 and the tile is
		// ownerless and grey again.
		Assert.Equal(-5, game.GetPinigai(2));
		Assert.Equal(0, Play.Tile(7).langelioZaidejas);
		Assert.Equal(Grey, game.waypoint[7].renderer.material.color);
		Play.Do("wait 0.6");
		// Still below zero after 0.6 s, player 2's piece is destroyed and the player marked out,
		// so after the human skips the turn goes from 0 to 2.
		Assert.False(game.zaidejai[1]);
		Assert.True(game.ZaidejasNezaidzia[1]);
		RollAndWalk();
		Play.Click("skip");
		Assert.True(Play.Until(() => Turn != 0));
		Assert.Equal(2, Turn);
	}

	[Fact]
	public void WhenTheHumanIsOutTheCameraPullsOutAndRestartBeginsANewGame()
	{
		NewGame();
		Play.Game.PridetiPinigu(1, -100);
		Play.Do("wait 1");
		Assert.True(Play.Game.theEnd);
		Assert.Equal("KameraOut", Camera.main.animation.playing);
		Assert.False(Play.Shows("texture:game_menu"));
		Play.Click("restart");
		Play.Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Play.Game.theEnd);
		Assert.Equal(20, Play.Game.GetPinigai(1));
	}

	[Fact]
	public void TheMenuButtonPausesAndPullsOutThenResumes()
	{
		NewGame();
		Play.Click("game_menu");
		Assert.True(Play.Game.pause);
		Assert.Equal("KameraOut", Camera.main.animation.playing);
		Play.Do("wait 1.1");
		Assert.True(Play.Shows("texture:restart") && Play.Shows("texture:main_menu"));
		Assert.False(Play.Shows("texture:roll_dice"));
		Play.Click("game_menu");
		Assert.False(Play.Game.pause);
		Assert.Equal("KameraZoom", Camera.main.animation.playing);
		Play.Click("main_menu");
		Play.Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void KeysPauseSaveLoadPlayTheDiceAndLeave()
	{
		NewGame();
		Play.Do("key p");
		Assert.True(Play.Game.pause);
		Play.Do("key p");
		Assert.False(Play.Game.pause);
		Play.Do("key space");
		Assert.Equal("anim_2", Play.Game.kauliukas.animation.playing);
		Play.Own(4, 3, 1);
		// Key s saves and pauses; tile 4's value is then cleared so key l can be seen to load back
		// value 1 and player 3's colour.
		Play.Do("key s");
		Assert.True(Play.Game.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Zaidimas"));
		Play.Game.PakeistiLangelioReiksme(4, 0);
		Play.Do("key l");
		Assert.False(Play.Game.pause);
		Assert.Equal(1, Play.Tile(4).langelioReiksme);
		Assert.Equal(Play.Game.zaidejuSpalva[3], Play.Game.waypoint[4].renderer.material.color);
		Play.Do("key escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AFinishedRoundIsResumedFromTheMenu()
	{
		NewGame();
		RollAndWalk();
		Play.Click("build_office");
		Assert.True(Play.Until(() => PlayerPrefs.GetInt("Zaidimas") == 1, 60));
		var money = Enumerable.Range(1, 5).Select(Play.Game.GetPinigai).ToArray();
		var places = Play.Game.ZaidejuVieta.ToArray();
		Play.Do("key escape");
		Play.Click("resume");
		Play.Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(money, Enumerable.Range(1, 5).Select(Play.Game.GetPinigai));
		Assert.Equal(places, Play.Game.ZaidejuVieta);
		Assert.Equal(1, Play.Tile(3).langelioZaidejas);
		Assert.Equal(Color.red, Play.Game.waypoint[3].renderer.material.color);
		Assert.Equal(new[] { true, false, false, false, false }, Play.Game.ZmogusZaidejas);
		Assert.Equal(Play.Game.waypoint[places[2]].position.x, Play.Game.zaidejai[2].position.x, 0);
	}

	[Fact]
	public void ResetPutsTilesAndMoneyBackAndMakesThePiecesAgain()
	{
		NewGame();
		var game = Play.Game;
		Play.Own(3, 1, 2);
		game.PridetiPinigu(1, -7);
		game.PridetiPinigu(5, 9);
		var old = game.zaidejai[4];
		game.Reset();
		Play.Do("wait 0.1");
		Assert.Equal(0, Play.Tile(3).langelioReiksme);
		Assert.False(Play.Tile(3).mina);
		Assert.Equal(Enumerable.Repeat(20, 5), Enumerable.Range(1, 5).Select(game.GetPinigai));
		Assert.False(old);
		Assert.Equal(5, game.zaidejai.Count(p => p));
		// With player 2 out, a second Reset keeps five slots but makes no piece in slot 1.
		game.PridetiPinigu(2, -100);
		Play.Do("wait 1");
		game.Reset();
		Assert.Equal(5, game.zaidejai.Length);
		Assert.True(game.zaidejai[4] && !game.zaidejai[1]);
	}
}
