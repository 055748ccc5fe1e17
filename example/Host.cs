// Does the Unity player's part: loads levels through Scenes, runs frames, feeds typed input and
// prints what is on screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Drag and touch moves are cut into frames of at most this many pixels each, so a 20-pixel
	/// move takes ceil(20 / 8) = 3 frames.
	/// </summary>
	const float PixelsPerFrame = 8;

	/// <summary>
	/// The order matters. The resolution is set before any scene, so Unity() and the GUI stub use
	/// the 600-pixel height. The loader is set before LoadLevel calls it. The first Step runs Start
	/// and OnGUI, so the first screen is already drawn.
	/// </summary>
	public static void Start(int level)
	{
		Screen.SetResolution(800, 600, false);
		Engine.SceneLoader = Scenes.Build;
		Engine.LoadLevel(level);
		Engine.Step();
	}

	// Runs one command; GUI coordinates have their origin at the top left.
	public static void Execute(string line, TextWriter output)
	{
		// A null separator array splits on any whitespace and empty entries are dropped, so
		// repeated spaces do no harm and a blank line does nothing.
		var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// An argument that does not parse becomes NaN instead of being dropped, so the argument
		// counts checked below still see every word.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		switch (words[0])
		{
			// A click is a drag with one point: the loop in Drag never runs, so the press and
			// release happen on two frames at the same spot.
			case "click" when n.Length == 2:
				Drag(n);
				break;
			case "drag" when n.Length >= 4 && n.Length % 2 == 0:
				Drag(n);
				break;
			case "touch" when n.Length == 4:
				Fingers(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), 0, 0);
				break;
			case "pinch" when n.Length == 4:
				// Both fingers are centred on one point, and n[2] and n[3] are the starting and
				// ending gaps between them.
				Fingers(new Vector2(n[0], n[1]), new Vector2(n[0], n[1]), n[2], n[3]);
				break;
			// Press and release fall on separate frames, and Input.EndFrame clears the down and up
			// sets after each frame, so GetKeyDown and GetKeyUp are each true for one frame.
			case "key" when words.Length == 2:
				Input.Press(words[1].ToLowerInvariant());
				Engine.Step();
				Input.Release(words[1].ToLowerInvariant());
				Engine.Step();
				break;
			case "wait" when n.Length == 1:
				Engine.Run(n[0]);
				break;
			case "screen":
				Print(output);
				break;
			default:
				// This case catches unknown commands and known ones whose when-guard failed, such
				// as click with three numbers.
				output.WriteLine("? " + line + "   (click X Y | drag X1 Y1 X2 Y2 ... | touch X1 Y1 X2 Y2 | pinch X Y D1 D2 | key NAME | wait SECONDS | screen)");
				break;
		}
	}

	/// <summary>
	/// Turns a GUI point with its origin at the top left into Unity's screen point with its origin
	/// at the bottom left: y = 100 on the 600-pixel screen becomes 500.
	/// </summary>
	static Vector2 Unity(float x, float y) { return new Vector2(x, Screen.height - y); }

	// Presses at the first point, moves through the others a few pixels a frame, releases at the last.
	static void Drag(float[] points)
	{
		Input.MoveMouse(Unity(points[0], points[1]));
		Input.PressMouse();
		Engine.Step();
		for (int i = 2; i < points.Length; i += 2)
		{
			Vector2 from = Unity(points[i - 2], points[i - 1]), to = Unity(points[i], points[i + 1]);
			// There is always at least one step, so a zero-length segment still takes a frame, and
			// the last step lands exactly on the end point.
			int steps = Math.Max(1, (int)Math.Ceiling(Vector2.Distance(from, to) / PixelsPerFrame));
			for (int s = 1; s <= steps; s++)
			{
				Input.MoveMouse(from + (to - from) * ((float)s / steps));
				Engine.Step();
			}
		}
		Input.ReleaseMouse();
		Engine.Step();
	}

	// One finger moved from a to b, or (with distances) two fingers about a moved apart from d1 to d2.
	static void Fingers(Vector2 a, Vector2 b, float d1, float d2)
	{
		// touch passes zero distances, so it always gives one finger.
		bool two = d1 > 0 || d2 > 0;
		a = Unity(a.x, a.y);
		b = Unity(b.x, b.y);
		// In a pinch each finger travels half the change in gap: d1 = 100 and d2 = 200 move each
		// finger 50 pixels, which takes ceil(50 / 8) = 7 frames.
		float length = two ? Math.Abs(d2 - d1) / 2 : Vector2.Distance(a, b);
		int steps = Math.Max(1, (int)Math.Ceiling(length / PixelsPerFrame));
		Vector2 left = a, right = a, gap = new Vector2(d1 / 2, 0);
		if (two) { left = a - gap; right = a + gap; }
		if (two) Input.SetTouches(Finger(0, left, Vector2.zero, TouchPhase.Began), Finger(1, right, Vector2.zero, TouchPhase.Began));
		else Input.SetTouches(Finger(0, left, Vector2.zero, TouchPhase.Began));
		Engine.Step();
		for (int s = 1; s <= steps; s++)
		{
			float t = (float)s / steps;
			Vector2 newLeft, newRight;
			if (two)
			{
				var half = new Vector2((d1 + (d2 - d1) * t) / 2, 0);
				newLeft = a - half;
				newRight = a + half;
				Input.SetTouches(Finger(0, newLeft, newLeft - left, TouchPhase.Moved), Finger(1, newRight, newRight - right, TouchPhase.Moved));
			}
			else
			{
				newLeft = newRight = a + (b - a) * t;
				Input.SetTouches(Finger(0, newLeft, newLeft - left, TouchPhase.Moved));
			}
			// Each delta is measured from the position of the frame before, so left and right are
			// updated only after SetTouches has used them.
			left = newLeft;
			right = newRight;
			Engine.Step();
		}
		// Touches last one frame, so this frame sees none and the fingers simply vanish, with no
		// Ended phase sent.
		Engine.Step();
	}

	static Touch Finger(int id, Vector2 position, Vector2 delta, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = position, deltaPosition = delta, phase = phase };
	}

	public static void Print(TextWriter output)
	{
		output.WriteLine($"--- level {Application.loadedLevel}, {Time.time:0.00} s ---");
		foreach (var element in Engine.Drawn) output.WriteLine(element);
		foreach (var go in Engine.Objects)
		{
			var renderer = go.renderer;
			var text = go.GetComponent<TextMesh>();
			var animation = go.animation;
			bool playing = animation && animation.isPlaying;
			// Only objects with something to show are printed: a renderer, text, a playing
			// animation or a camera.
			if (!renderer && !text && !playing && !go.camera) continue;
			var line = $"{go.name} at {go.transform.position}";
			if (renderer) line += " colour " + renderer.material.color;
			if (go.transform.localScale != Vector3.one) line += " scale " + go.transform.localScale;
			if (text) line += " text \"" + text.text + "\"";
			if (playing) line += " playing " + animation.playing;
			output.WriteLine(line);
		}
	}
}
