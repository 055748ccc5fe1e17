// A stand-in for the Unity engine: the built-in components that the scripts use (renderer,
// text, rigidbody, animation, camera), rays and PlayerPrefs. Values are kept, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, float> clips = new Dictionary<string, float>();
		float endsAt = -1;

		// The clip now playing, or null.
		public string playing { get; private set; }

		// Host call: gives the object a clip of that many seconds.
		public void AddClip(string clipName, float length) { clips[clipName] = length; }

		public bool isPlaying { get { return playing != null && Time.time < endsAt - 1e-4f; } }

		// A name that the object lacks plays nothing.
		public bool Play(string clipName)
		{
			if (!clips.TryGetValue(clipName, out float length)) return false;
			playing = clipName;
			endsAt = Time.time + length;
			return true;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
				{
					var cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && cam && cam.enabled) return cam;
				}
				return null;
			}
		}

		// Looks straight down: the screen maps onto the ground around the camera, the screen's
		// half height covering orthographicSize units.
		public Ray ScreenPointToRay(Vector3 point)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			var p = transform.position;
			var origin = new Vector3(p.x + (point.x - Screen.width / 2f) * unit, p.y, p.z + (point.y - Screen.height / 2f) * unit);
			return new Ray(origin, new Vector3(0, -1, 0));
		}
	}

	public static class Physics
	{
		// The ground is the plane y = 0.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (ray.direction.y >= 0 || ray.origin.y < 0) return false;
			float t = -ray.origin.y / ray.direction.y;
			if (t > distance) return false;
			hit.point = ray.origin + ray.direction * t;
			hit.distance = t;
			return true;
		}
	}

	// Keys kept in a text file, one "key<TAB>value" a line, so a later start can resume.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-playerprefs.txt");

		// Host call: where the keys are kept.
		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			var lines = new List<string>();
			foreach (var pair in Values()) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			Save();
		}

		static float Get(string key) { return Values().TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0; }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return (int)Get(key); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return Get(key); }
	}
}
