/*
 * Checks the game's rules by starting a seeded game with Play.Start, acting through Play helpers
 * and direct calls on the controller, then reading money, tile state, offered cards and saved
 * settings. Land skips the walk and runs only its landing step, so a test can read what a landing
 * costs or offers. Arrays such as zaidejai and ZaidejasNezaidzia take index 0 for the player whom
 * the money calls number 1. Each Play.Start replaces the game, and Game follows it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: turns, choices, payouts, the sale, points, saves, tiles, spacing.
public class RulesTests
{
	/// <summary>
	/// Reads Play.Game on every use, so after a second Play.Start in the same test it points at the
	/// new game.
	/// </summary>
	static GameControleris Game { get { return Play.Game; } }

	// Lands a player on a tile as the end of a walk does.
	static AiRinkimai Land(int player, int tile)
	{
		// Setting currentWaypoint before EjimasBaigtas makes the landing logic act on that tile as
		// if the figure had walked there.
		var mover = Game.zaidejai[player].GetComponent<FigureliuJudintojas>();
		mover.currentWaypoint = tile;
		mover.EjimasBaigtas();
		return Play.Player(player);
	}

	[Fact]
	public void DoublesKeepTheTurn()
	{
		// Seed 9 fixes the throw: the asserts below expect animation anim_6 and position 6, with
		// player 1 going from 20 to 23.
		Play.Start(1, seed: 9);
		Assert.True(Play.Until(() => Play.Shows("texture:roll_dice")));
		Play.Click("roll_dice");
		Assert.True(Play.Until(() => Play.Player(0).zmogusGalvoja));
		Assert.Equal("anim_6", Game.kauliukas.animation.playing);
		Assert.Equal(6, Game.ZaidejuVieta[0]);
		Assert.Equal(20 + 3, Game.GetPinigai(1));
		// The click answers the human player's pending choice so the turn can go on.
		Play.Do("click 400 300");
		Assert.True(Play.Until(() => Play.Shows("texture:roll_dice"), 2));
		// The turn index is still 0 after that roll, so the same player rolls again.
		Assert.Equal(0, Play.Field<int>(Game, "kurioZaidejoEile"));
	}

	[Fact]
	public void TheGameEndsWhenFewerThanTwoPlayersAreLeft()
	{
		Play.Start(1);
		// Players 2 to 4 drop out, which leaves two in play, and the game must not end yet.
		for (int player = 2; player <= 4; player++) Game.PridetiPinigu(player, -100);
		Play.Do("wait 1");
		Assert.False(Game.theEnd);
		Game.PridetiPinigu(5, -100);
		Play.Do("wait 1");
		Assert.True(Game.theEnd);
		Assert.True(Play.Shows("texture:restart"));
	}

	[Fact]
	public void TheCardsOfferedFollowTheTileAndTheMoney()
	{
		Play.Start(1);
		// Own takes tile, owner number and value, and the offers below depend on what stands on
		// each tile.
		Play.Own(3, 1, 1);
		Play.Own(4, 1, 2);
		Play.Own(5, 1, 3);
		Assert.Equal(new[] { 0, 1, 3 }, Land(0, 2).PasirinkimoKortos);
		Assert.Equal(new[] { 1, 2 }, Land(0, 3).PasirinkimoKortos);
		Assert.Equal(new[] { 0, 3 }, Land(0, 4).PasirinkimoKortos);
		Assert.Equal(new[] { 2 }, Land(0, 5).PasirinkimoKortos);
		Assert.Equal(new[] { 15 }, Land(0, 0).PasirinkimoKortos);
		// Tile 2 offered cards 0, 1 and 3 before this money change and only card 3 after it.
		Game.GautiZPinigus(1, 4);
		Play.Do("wait 0.02");
		Assert.Equal(new[] { 3 }, Land(0, 2).PasirinkimoKortos);
	}

	[Fact]
	public void TrapsAndIdolsPayTheirOwnerWithAndWithoutGrowth()
	{
		Play.Start(1);
		// The fourth argument is the extra value. Landing on it with growth costs 9 and clears the
		// tile, while the same setup without growth costs 3.
		Play.Own(3, 2, 2, 3);
		Play.Own(5, 3, 3, 2);
		Assert.Equal(new[] { 12 }, Land(0, 3).PasirinkimoKortos);
		Assert.Equal(20 - 9, Game.GetPinigai(1));
		Assert.Equal(20 + 9, Game.GetPinigai(2));
		Assert.Equal(0, Play.Tile(3).langelioZaidejas);
		Assert.Equal(0, Play.Tile(3).langelioReiksme);
		// The explosion object exists right after the trap fires and is gone after the 2.02 s
		// wait, which Unity's destroyed-object check shows.
		var blast = Engine.Objects.Single(o => o.name == "Sprogimas(Clone)");
		Game.GautiZPinigus(1, 40);
		// The asserts below count from 40: this landing costs 14, goes to owner 3, and leaves tile
		// 5 at value 1 under the same owner.
		Assert.Equal(new[] { 13 }, Land(0, 5).PasirinkimoKortos);
		Assert.Equal(40 - 14, Game.GetPinigai(1));
		Assert.Equal(20 + 14, Game.GetPinigai(3));
		Assert.Equal(1, Play.Tile(5).langelioReiksme);
		Assert.Equal(3, Play.Tile(5).langelioZaidejas);
		Play.Do("wait 2.02");
		Assert.False(blast);
		Play.Start(1, inspector: g => g.ArMinosAuga = false);
		Play.Own(3, 2, 2, 3);
		Land(0, 3);
		Assert.Equal(20 - 3, Game.GetPinigai(1));
	}

	[Fact]
	public void AComputerDemolishesAnOfficeOnlyWithThreeTimesThePrice()
	{
		Play.Start(1);
		Play.Own(3, 3, 1);
		// With 20, player 2 pays 1 and the office stays with player 3. With 46, the same landing
		// passes the tile to player 2 for 15 more.
		Land(1, 3);
		Assert.Equal(19, Game.GetPinigai(2));
		Assert.Equal(3, Play.Tile(3).langelioZaidejas);
		Game.GautiZPinigus(2, 46);
		Play.Do("wait 0.02");
		Land(1, 3);
		Assert.Equal(2, Play.Tile(3).langelioZaidejas);
		Assert.Equal(46 - 1 - 15, Game.GetPinigai(2));
	}

	[Fact]
	public void TheSaleStopsOnceTheDebtIsCoveredAndPointsFollowTheTiles()
	{
		Play.Start(1, inspector: g => g.waypoint[3].GetComponent<LagngelioReiksmes>().langelioItaka = 2);
		Play.Own(3, 2, 3);
		Play.Own(6, 2, 1);
		Play.Own(9, 2, 2);
		// Tiles 3, 6 and 9 at values 3, 1 and 2, with tile 3's influence raised to 2, give 4
		// points and 1 influence point.
		Play.Player(1).PridetizaidejoTaskus();
		Assert.Equal(4, Play.Player(1).zaidejoTaskai);
		Assert.Equal(1, Play.Player(1).zaidejoItakosTaskai);
		Play.Own(12, 3, 1);
		Play.Own(15, 3, 1);
		Game.PakeistiLangelioZaideja(3, 3);
		Play.Player(2).PridetizaidejoTaskus();
		Assert.Equal(4, Play.Player(2).zaidejoTaskai);
		Assert.Equal(1, Play.Player(2).zaidejoItakosTaskai);
		Assert.Equal(new[] { 4, 4, 1 }, Land(2, 2).PasirinkimoKortosKaina.Take(3));
		Game.PakeistiLangelioZaideja(3, 2);
		// Losing 30 from 20 leaves -10. Selling tile 3 brings 14 and ends at 4, so tile 6 stays
		// unsold and the player stays in.
		Game.PridetiPinigu(2, -30);
		Assert.Equal(-10 + 14, Game.GetPinigai(2));
		Assert.Equal(0, Play.Tile(3).langelioZaidejas);
		Assert.Equal(2, Play.Tile(6).langelioZaidejas);
		Assert.False(Game.ZaidejasNezaidzia[1]);
	}

	[Fact]
	public void ASaveKeepsWhoIsHumanAndWhoIsOut()
	{
		Play.Start(1, inspector: g => g.ZmogusZaidejas[3] = true);
		Game.PridetiPinigu(3, -50);
		Play.Do("wait 1");
		Game.SaveAll();
		// Human players save 10, the player who is out saves 1, and the others save 0.
		Assert.Equal(new[] { 10, 0, 1, 10, 0 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt($"Zaidejo Nustatymai {i}")));
		Play.Start(1, keepSave: true);
		Assert.Equal(new[] { true, false, false, true, false }, Game.ZmogusZaidejas);
		Assert.Equal(new[] { false, false, true, false, false }, Game.ZaidejasNezaidzia);
		Assert.False(Game.zaidejai[2]);
		Assert.Equal(-30, Game.GetPinigai(3));
		Play.Do("key l");
		Assert.Equal(5, Game.zaidejai.Length);
		Assert.True(Game.ZaidejasNezaidzia[2] && Game.zaidejai[4]);
	}

	[Fact]
	public void TilesTakeTheirOwnersColourAndMinesGrowToACap()
	{
		Play.Start(1);
		var tile = Play.Tile(7);
		var colours = Game.zaidejuSpalva;
		tile.PakeistiLangelioZaideja(2);
		Assert.Equal(colours[0], tile.renderer.material.color);
		// Ownership alone leaves the base colour. Value 1 takes the owner's colour, value 2 keeps
		// the base and adds a mine 0.2 darker, and value 3 retints the tile but keeps that mine.
		tile.PakeistiLangelioReiksme(1);
		Assert.Equal(colours[2], tile.renderer.material.color);
		Assert.False(tile.mina);
		tile.PakeistiLangelioReiksme(2);
		Assert.Equal(colours[0], tile.renderer.material.color);
		Assert.Equal(colours[2] - new Color(0.2f, 0.2f, 0.2f, 0), tile.mina.renderer.material.color);
		// Extra value 4 gives a mine scale of 0.5 and 10 gives 0.8, and 30 stays at 0.8.
		tile.PakeistiLangelioPapildomaReiksme(4);
		Assert.Equal(0.5f, tile.mina.localScale.x, 4);
		tile.PakeistiLangelioPapildomaReiksme(10);
		Assert.Equal(0.8f, tile.mina.localScale.x, 4);
		tile.PakeistiLangelioPapildomaReiksme(30);
		Assert.Equal(0.8f, tile.mina.localScale.x, 4);
		var mine = tile.mina;
		tile.PakeistiLangelioReiksme(3);
		Assert.Equal(colours[2], tile.renderer.material.color);
		Assert.Same(mine, tile.mina);
		Assert.NotEqual(colours[0], Play.Tile(6).renderer.material.color);
		// Value 0 removes the mine, which is gone after one frame.
		tile.PakeistiLangelioReiksme(0);
		Play.Do("wait 0.02");
		Assert.False(mine);
	}

	[Fact]
	public void TheEditorSpacesTilesWiderNextToASpecialOne()
	{
		Play.Start(3, seed: 3);
		Play.Do("wait 1");
		Play.Do("drag 100 100 700 100 700 500 300 500");
		var tiles = Camera.main.GetComponent<TastPaint>().waypointSetup.Where(t => t).ToArray();
		bool Special(int i) { return tiles[i].GetComponent<LagngelioReiksmes>().langelioReiksme != 0; }
		// The first gap and every gap touching a special tile are over 3, and plain gaps lie
		// between 2 and 3.
		Assert.True(Vector3.Distance(tiles[0].position, tiles[1].position) > 3);
		Assert.Contains(tiles.Skip(2), t => t.GetComponent<LagngelioReiksmes>().langelioReiksme != 0);
		for (int i = 2; i + 1 < tiles.Length; i++)
		{
			float gap = Vector3.Distance(tiles[i].position, tiles[i + 1].position);
			Assert.True(Special(i) || Special(i + 1) ? gap > 3 : gap > 2 && gap < 3, $"tiles {i} and {i + 1}: {gap}");
		}
	}
}
