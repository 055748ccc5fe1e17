/*
 * Each test starts level 1 and calls the game's scripts directly rather than through clicks, then
 * checks positions, the turn index or a label's text. Both walking tests wait 1.2 s before they
 * move a piece.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Public calls that nothing in the game calls: walking to a tile, appearing on one, the next
// player, and setting a label's text.
public class PublicCallsTests
{
	[Fact]
	public void APieceWalksToATileOrAppearsOnOne()
	{
		Play.Start(1);
		Play.Do("wait 1.2");
		var game = Play.Game;
		// Walking to tile 4 with false ends when player 0's AiRinkimai sets zmogusGalvoja, with
		// the piece standing on tile 4.
		game.zaidejai[0].GetComponent<FigureliuJudintojas>().NueitiIkiLangelio(4, game.ZaidejuVieta, false);
		Assert.True(Play.Until(() => Play.Player(0).zmogusGalvoja, 5));
		Assert.Equal(4, game.ZaidejuVieta[0]);
		Assert.Equal(game.waypoint[4].position.z, game.zaidejai[0].position.z, 2);
		game.GautiZVieta(1, 6);
		// AtsirastiVietoje puts piece 1 straight onto the tile that GautiZVieta recorded, 6, with
		// no walk.
		game.zaidejai[1].GetComponent<FigureliuJudintojas>().AtsirastiVietoje(game.ZaidejuVieta);
		Assert.Equal(game.waypoint[6].position.x, game.zaidejai[1].position.x, 3);
		Assert.Equal(game.waypoint[6].position.z, game.zaidejai[1].position.z, 3);
		// Started from where they stand, the pieces set off without a jump.
		var starts = new[] { game.zaidejai[2].position, game.zaidejai[3].position };
		game.zaidejai[2].GetComponent<FigureliuJudintojas>().NueitiIkiLangelio(3, game.ZaidejuVieta, true);
		game.zaidejai[3].GetComponent<FigureliuJudintojas>().IsmestasKauliukas(2, game.ZaidejuVieta, true);
		Play.Do("wait 0.02");
		Assert.True(Vector3.Distance(starts[0], game.zaidejai[2].position) < 0.5f);
		Assert.True(Vector3.Distance(starts[1], game.zaidejai[3].position) < 0.5f);
	}

	// EjimasKeliu, the earlier walker, on the human's piece brought down onto the tiles' level.
	[Fact]
	public void TheEarlierWalkerWalksTheWholeRollEachTime()
	{
		Play.Start(1);
		Play.Do("wait 1.2");
		var piece = Play.Game.zaidejai[0];
		piece.position = new Vector3(piece.position.x, 0, piece.position.z);
		var walker = piece.gameObject.AddComponent<EjimasKeliu>();
		walker.Setup(5, Play.Game.waypoint, true);
		walker.Pirmyn(3);
		Assert.True(Play.Until(() => !walker.ZaidejoEjimas, 10));
		int first = Play.Player(0).ZLangelioVietosSkaicius;
		walker.Pirmyn(3);
		Assert.True(Play.Until(() => !walker.ZaidejoEjimas, 10));
		// Each Pirmyn(3) walks the full 3 tiles, so the second leaves ZLangelioVietosSkaicius
		// exactly 3 past the first.
		Assert.Equal(first + 3, Play.Player(0).ZLangelioVietosSkaicius);
	}

	[Fact]
	public void KitasZaidejasSkipsPlayersWhoAreOut()
	{
		Play.Start(1);
		var game = Play.Game;
		game.ZaidejasNezaidzia[1] = true;
		// With player 1 marked out, the next turn after 0 is 2.
		game.KitasZaidejas();
		Assert.Equal(2, Play.Field<int>(game, "kurioZaidejoEile"));
	}

	[Fact]
	public void LabelsTakeTheirText()
	{
		Play.Start(1);
		var label = new GameObject("Uzrasas");
		var child = new GameObject("textas");
		child.AddComponent<TextMesh>();
		child.transform.parent = label.transform;
		var blast = label.AddComponent<sprogimoTextas>();
		// UzrasoTexta on tile 2 clones a Tekstas object whose text is yellow; sprogimoTextas
		// writes into its child's TextMesh.
		Play.Tile(2).UzrasoTexta(4);
		Play.Do("wait 0.02");
		blast.UzrasytiTeksta("-9");
		Assert.Equal("-9", child.GetComponent<TextMesh>().text);
		var flying = Engine.Objects.Single(o => o.name == "Tekstas(Clone)").GetComponent<TextasSprogs>();
		Assert.Equal(Color.yellow, flying.Textas.renderer.material.color);
		flying.UzrasytiTeksta("+4");
		Assert.Equal("+4", flying.Textas.GetComponent<TextMesh>().text);
	}
}
