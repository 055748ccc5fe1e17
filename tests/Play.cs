// Drives the game as the host does: its scenes, typed commands, frames.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static readonly StringWriter Screen = new StringWriter();

	// Starts a level afresh, with no save unless one is kept; inspector changes the board's
	// controller as its scene is loaded.
	public static void Start(int level, int seed = 1, bool keepSave = false, System.Action<GameControleris> inspector = null)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		if (!keepSave) PlayerPrefs.DeleteAll();
		Engine.Reset(seed);
		Host.Start(level);
		if (inspector != null)
		{
			Engine.SceneLoader = n => { Scenes.Build(n); inspector(Game); };
			Engine.LoadLevel(level);
			Engine.Step();
		}
		Engine.Step();
	}

	public static void Do(string command) { Host.Execute(command, Screen); }

	public static bool Shows(string content) { return Engine.Drawn.Any(e => e.content == content); }

	// Clicks the middle of the button that shows this texture.
	public static void Click(string texture)
	{
		var button = Engine.Drawn.Last(e => e.kind == "Button" && e.content == "texture:" + texture);
		Do($"click {button.rect.x + button.rect.width / 2} {button.rect.y + button.rect.height / 2}");
	}

	public static GameControleris Game { get { return GameObject.FindWithTag("GameController").GetComponent<GameControleris>(); } }

	public static AiRinkimai Player(int index) { return Game.zaidejai[index].GetComponent<AiRinkimai>(); }

	public static LagngelioReiksmes Tile(int index) { return Game.waypoint[index].GetComponent<LagngelioReiksmes>(); }

	// Gives a tile an owner, a value and an extra value through the controller, as a choice does.
	public static void Own(int tile, int owner, int value, int extra = 0)
	{
		Game.PakeistiLangelioZaideja(tile, owner);
		Game.PakeistiLangelioReiksme(tile, value);
		Game.PakeistiLangelioPapildomaReiksme(tile, extra);
	}

	public static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	// Waits, a tenth of a second at a time, until the condition holds or the time runs out.
	public static bool Until(System.Func<bool> condition, float seconds = 30)
	{
		for (float t = 0; t < seconds; t += 0.1f)
		{
			if (condition()) return true;
			Do("wait 0.1");
		}
		return condition();
	}
}
