// A stand-in for the Unity engine: the player loop (scene loading, lifecycle calls, coroutines,
// destruction), time, levels and logging. Engine is this stand-in's own: the host and the tests
// drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		static int levelToLoad = -1;
		static int frame;

		// Builds the scene of a level: the host sets it, as Unity loads a scene file.
		public static Action<int> SceneLoader;
		public static bool QuitRequested { get; internal set; }

		// The live objects of the scene, and the GUI elements drawn in the last frame.
		public static List<GameObject> Objects { get { return objects.FindAll(go => go); } }
		public static IReadOnlyList<GUI.Element> Drawn { get { return GUI.drawn; } }

		// Marks an object, with its children, as a template kept outside the scene: it gets no frames.
		public static T Template<T>(T obj) where T : Object
		{
			GameObject root = obj is Component c ? c.gameObject : (GameObject)(Object)obj;
			var all = new List<GameObject>();
			root.Collect(all);
			foreach (var go in all) { go.template = true; objects.Remove(go); }
			return obj;
		}

		// Replaces the scene with level n at once; its objects wake after the loader has set them up.
		public static void LoadLevel(int n)
		{
			ClearScene();
			Application.loadedLevel = n;
			loading = true;
			SceneLoader(n);
			loading = false;
			foreach (var go in objects.ToArray())
				foreach (var b in go.Behaviours()) Awake(b);
		}

		// Clears everything, for a test that starts afresh.
		public static void Reset(int seed)
		{
			ClearScene();
			frame = 0;
			levelToLoad = -1;
			QuitRequested = false;
			Input.Clear();
			GUI.drawn.Clear();
			Random.seed = seed;
		}

		static void ClearScene()
		{
			foreach (var go in objects) go.destroyed = true;
			objects.Clear();
			routines.Clear();
			doomed.Clear();
		}

		// One frame: Start, Update, coroutines, LateUpdate, OnGUI, then destruction and level changes.
		public static void Step()
		{
			frame++;
			Time.time = (float)(frame * (double)Time.deltaTime);
			var live = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var b in go.Behaviours()) live.Add(b);
			foreach (var b in live)
				if (Ready(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in live)
				if (Ready(b) && b.started) Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.until) Advance(r);
			foreach (var b in live)
				if (Ready(b) && b.started) Call(b, "LateUpdate");
			GUI.BeginFrame();
			foreach (var b in live)
				if (Ready(b) && b.started) Call(b, "OnGUI");
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.time + 1e-4f) { doomed.Remove(d); Remove(d.Key); }
			Input.EndFrame();
			if (levelToLoad >= 0)
			{
				int n = levelToLoad;
				levelToLoad = -1;
				LoadLevel(n);
			}
		}

		// Runs frames for that much game time.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += Time.deltaTime) Step();
		}

		static bool Ready(MonoBehaviour b) { return b && b.enabled; }

		internal static void Awake(MonoBehaviour b)
		{
			if (loading || b.gameObject.template || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static void Call(MonoBehaviour b, string name)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				m = null;
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void RequestLoad(int n) { levelToLoad = n; }

		internal static void QueueDestroy(Object obj, float when) { doomed.Add(new KeyValuePair<Object, float>(obj, when)); }

		static void Remove(Object obj)
		{
			if (obj is GameObject root)
			{
				var all = new List<GameObject>();
				root.Collect(all);
				foreach (var go in all) { go.destroyed = true; objects.Remove(go); }
				if (root.transform.parent != null) root.transform.parent = null;
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle;
			public float until;
			public int frame;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body, handle = new Coroutine() };
			Advance(r);
			if (!r.handle.done) routines.Add(r);
			return r.handle;
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.
		static void Advance(Routine r)
		{
			if (!r.owner || !r.body.MoveNext())
			{
				r.handle.done = true;
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-4f : 0;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction { internal bool done; }

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
