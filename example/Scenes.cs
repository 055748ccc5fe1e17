// The scenes that Unity would load for each level: the objects, the values an inspector would
// have set, and blank placeholder art. No game logic lives here.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// These are the level numbers with scenes of their own; any other number, such as 1, 2 or 4,
	/// is built as a board.
	/// </summary>
	public const int Menu = 0, Editor = 3, TestScene = 5;

	public static void Build(int level)
	{
		if (level == Menu) BuildMenu();
		else if (level == Editor) BuildEditor();
		else if (level == TestScene) BuildTestScene();
		else BuildBoard(level, BoardShape(level));
	}

	/// <summary>
	/// Placeholder art keeps only a name and a size, which is 128 by 128 unless another size is
	/// given.
	/// </summary>
	static Texture2D Art(string name, int width = 128, int height = 128)
	{
		return new Texture2D(width, height) { name = name };
	}

	static Texture2D[] Cards(params string[] names)
	{
		return Array.ConvertAll(names, n => Art(n));
	}

	// The board's own cards, by the index the scripts use.
	static Texture2D[] BoardCards()
	{
		// The order of these names is the index the scripts use. Index 13 is then replaced by a
		// 400 by 300 texture with the same name.
		var cards = Cards("build_office", "plant_trap", "ask_money", "skip", "demolish", "unused", "roll_dice", "game_menu",
			"restart", "main_menu", "paint_again", "finish_painting", "continue_painting", "painting_hint");
		cards[13] = Art("painting_hint", 400, 300);
		return cards;
	}

	static GameObject Make(string name, Vector3 position, Color? colour = null)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		// Only objects given a colour get a Renderer, and a Renderer is one of the things that
		// lets Host.Print list an object.
		if (colour.HasValue) go.AddComponent<Renderer>().material.color = colour.Value;
		return go;
	}

	static void BuildMenu()
	{
		var menu = Make("Meniu", Vector3.zero).AddComponent<meniu>();
		menu.ekranoKordinates = new[] { new Vector2(0, 0), new Vector2(8, 1.6f) };
		menu.meniuSkin = new GUISkin();
		menu.KortuPaveikslelisNew = Cards("new_game", "resume", "level_1", "level_2", "map_editor", "level_4", "logo");
	}

	// Each board is a closed loop of tiles two units apart; they differ in shape and length.
	static List<Vector3> BoardShape(int level)
	{
		var points = new List<Vector3>();
		if (level == 4)
		{
			// Level 4 is 30 tiles on a circle of radius 9.5, where the spacing 2π × 9.5 / 30 ≈
			// 1.99 stays close to two units.
			for (int i = 0; i < 30; i++)
			{
				double a = 2 * Math.PI * i / 30;
				points.Add(new Vector3((float)(9.5 * Math.Sin(a)), 0, (float)(-9.5 * Math.Cos(a))));
			}
			return points;
		}
		// A rectangle board runs along the row at z = -h + 1, up the column at x = w - 1, back
		// along the row at z = h - 1 and down the column at x = -w + 1, taking each corner once.
		// With w = 8 and h = 6 that is 8 + 5 + 7 + 4 = 24 tiles centred on the origin; with w = 6
		// and h = 4 it is 16.
		int w = level == 1 ? 8 : 6, h = level == 1 ? 6 : 4;
		for (int x = 0; x < w; x++) points.Add(new Vector3(x * 2 - w + 1, 0, -h + 1));
		for (int z = 1; z < h; z++) points.Add(new Vector3(w - 1, 0, z * 2 - h + 1));
		for (int x = w - 2; x >= 0; x--) points.Add(new Vector3(x * 2 - w + 1, 0, h - 1));
		for (int z = h - 2; z > 0; z--) points.Add(new Vector3(-w + 1, 0, z * 2 - h + 1));
		return points;
	}

	// Tile templates: 0 the first tile (value 5), 1 a plain one, 2 a plus tile (4), 3 a minus tile (6).
	static Transform[] TileTemplates()
	{
		// Templates are taken out of the scene, so they get no frames and are not printed; the
		// tile templates below refer to them.
		var mine = Engine.Template(Make("Mina", Vector3.zero, new Color(0.3f, 0.3f, 0.3f)));
		var blast = Engine.Template(Make("Sprogimas", Vector3.zero, new Color(1, 0.5f, 0)));
		blast.AddComponent<Susinaikinti>();
		var text = Make("Tekstas", Vector3.zero);
		text.AddComponent<TextasSprogs>();
		var label = Make("textasSkrenda", new Vector3(0, 1, 0), Color.white);
		label.AddComponent<TextMesh>();
		// The label is parented before Template is called on its parent, so it is marked as a
		// template together with it.
		label.transform.parent = text.transform;
		Engine.Template(text);
		var values = new[] { 5, 0, 4, 6 };
		var colours = new[] { new Color(0.2f, 0.4f, 1), new Color(0.8f, 0.8f, 0.8f), new Color(0.2f, 0.8f, 0.2f), new Color(0.5f, 0.1f, 0.5f) };
		var templates = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			var tile = Make("Langelis", Vector3.zero, colours[i]).AddComponent<LagngelioReiksmes>();
			tile.langelioReiksme = values[i];
			tile.minosTemplate = mine.transform;
			tile.sprogimoTemplate = blast.transform;
			tile.tekstoTemplate = text.transform;
			// Each tile template carries the same mine, blast and text templates, and takes its
			// value and colour from the arrays at its kind's index.
			templates[i] = Engine.Template(tile).transform;
		}
		return templates;
	}

	static Camera MakeCamera(Vector3 position, float size, params string[] clips)
	{
		var go = Make("Main Camera", position);
		// The tag lets Camera.main find this camera, and the 90° turn about x points it straight
		// down, as the stub's ScreenPointToRay assumes.
		go.tag = "MainCamera";
		go.transform.rotation = Quaternion.Euler(90, 0, 0);
		var camera = go.AddComponent<Camera>();
		camera.orthographicSize = size;
		var animation = go.AddComponent<Animation>();
		// Each camera clip lasts one second, while the dice clips below last 1.5 seconds.
		foreach (var clip in clips) animation.AddClip(clip, 1);
		return camera;
	}

	static GameControleris MakeController(int level, Transform[] waypoint)
	{
		var go = Make("GameController", new Vector3(0, 0.5f, 0));
		go.tag = "GameController";
		var dice = Make("Kauliukas", new Vector3(0, 3, 0)).AddComponent<Animation>();
		foreach (var clip in new[] { "2", "3", "4", "4A", "5", "5A", "6", "6A", "6B", "7", "7A", "7B", "8", "8A", "8B", "9", "9A", "10", "10A", "11", "12" })
			dice.AddClip("anim_" + clip, 1.5f);
		var player = Make("Zaidejas", Vector3.zero, Color.white);
		player.AddComponent<FigureliuJudintojas>();
		player.AddComponent<AiRinkimai>();
		var game = go.AddComponent<GameControleris>();
		game.ZemelapioNumeris = level;
		game.LoadGame = true;
		game.ZaidejuSkacius = 5;
		game.LangeliaiApejusRata = 1;
		game.kauliukas = dice.gameObject;
		game.ZaidejoTemplate = Engine.Template(player).transform;
		game.zaidejoPaveikslelis = Cards("player_1", "player_2", "player_3", "player_4", "player_5");
		game.KortuPaveikslelis = Cards("old_build", "old_trap", "old_money", "old_skip", "lap_bonus", "empty_tile",
			"office_toll", "idol", "office_trap", "plus_tile", "first_tile", "minus_tile");
		game.KortuPaveikslelisNew = BoardCards();
		game.ekranoKordinates = new[] { new Vector2(10, 10), new Vector2(6, 2) };
		game.ekranoIndeksas = 3;
		game.zaidejuSpalva = new[] { new Color(0.8f, 0.8f, 0.8f), Color.red, new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 0.5f, 0), new Color(1, 0, 1) };
		game.ZmogusZaidejas = new[] { true, false, false, false, false };
		game.ZaidejasNezaidzia = new bool[5];
		game.ZaidejuPinigai = new[] { 0, 20, 20, 20, 20, 20 };
		game.ManoSkin = new[] { new GUISkin(), new GUISkin() };
		game.waypoint = waypoint;
		return game;
	}

	static void BuildBoard(int level, List<Vector3> shape)
	{
		var templates = TileTemplates();
		var tiles = new Transform[shape.Count];
		for (int i = 0; i < tiles.Length; i++)
		{
			// Kind 0 goes to the first tile, 2 to the tiles a quarter and three quarters of the
			// way round, 3 to the tile halfway, and 1 to the rest. With 24 tiles, kind 2 is at 6
			// and 18 and kind 3 at 12; with 30 tiles, integer division puts kind 2 at 7 and 22 and
			// kind 3 at 15.
			int kind = i == 0 ? 0 : i == tiles.Length / 4 || i == tiles.Length * 3 / 4 ? 2 : i == tiles.Length / 2 ? 3 : 1;
			tiles[i] = (Transform)UnityEngine.Object.Instantiate(templates[kind], shape[i], Quaternion.identity);
			tiles[i].name = "Langelis " + i;
		}
		// The controller gets the placed tiles as its waypoints, in loop order.
		MakeController(level, tiles);
		// At height 15 with size 12, half the 600-pixel screen height covers 12 units, so one unit
		// on the ground is 50 pixels.
		MakeCamera(new Vector3(0, 15, 0), 12, "KameraZoom", "KameraOut", "KameraZoom 1").gameObject.AddComponent<KAMERA_orbit>();
	}

	static void BuildEditor()
	{
		var templates = TileTemplates();
		// The editor controller gets a one-slot waypoint array whose slot is null.
		MakeController(Editor, new Transform[1]);
		var camera = MakeCamera(new Vector3(0, 20, 0), 20, "KameraZoom", "KameraOut", "KameraZoom 1").gameObject;
		var paint = camera.AddComponent<TastPaint>();
		paint.langeliaiPaisymui = templates;
		paint.obektasClonavimui = Make("Zymeklis", Vector3.zero, Color.black);
		paint.pagrindas = Make("Pagrindas", Vector3.zero);
		paint.meniuSkin = new GUISkin();
		paint.atstumaiMaxMini = new Vector2(3, 2);
		paint.ArDezutes = true;
		// The orbit script is added disabled, so the engine gives it no Start, Update or OnGUI
		// calls until something enables it.
		camera.AddComponent<KAMERA_orbit>().enabled = false;
	}

	static void BuildTestScene()
	{
		// The test camera sits at the origin with no animation clips, so any Play on it returns
		// false.
		var orbit = MakeCamera(Vector3.zero, 5).gameObject.AddComponent<kameros_scriptas>();
		orbit.xSpeed = 10;
		orbit.ySpeed = 10;
		orbit.pinchSpeed = 1;
		var mine = Engine.Template(Make("Mina", Vector3.zero, new Color(0.3f, 0.3f, 0.3f)));
		Make("Test", new Vector3(0, 0, 3)).AddComponent<test>().minosTemplate = mine.transform;
		var zoom = Make("Trinti", Vector3.zero, Color.white).AddComponent<trinti>();
		zoom.startObj = Make("Zyme A", new Vector3(-2, 0, 0), Color.red).transform;
		zoom.endObj = Make("Zyme B", new Vector3(2, 0, 0), Color.red).transform;
		zoom.zoomNumber = 50;
		var turns = Make("DebugTestas", Vector3.zero).AddComponent<debugTestas>();
		turns.zaidejai = new[] { Make("Zaidejas 1", Vector3.zero).transform, Make("Zaidejas 2", Vector3.zero).transform, null, Make("Zaidejas 4", Vector3.zero).transform };
		turns.ZaidejuTuras = new int[4];
	}
}
