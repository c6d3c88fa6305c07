// Stand-in for the Unity engine (UnityEngine, 4.x API): the value types and static services that
// the game's scripts call (vectors, colours, rectangles, maths, random numbers, time, keyboard,
// saved preferences and the log). Written from the scripts' calls; only what they use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		/// <summary>
		/// Gives the three numbers joined by commas through Engine.Number, unlike Unity, which puts
		/// them in parentheses with a space after each comma and one decimal place.
		/// </summary>
		public override string ToString() { return Engine.Number(x) + "," + Engine.Number(y) + "," + Engine.Number(z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return Engine.Number(x) + "," + Engine.Number(y) + "," + Engine.Number(width) + "," + Engine.Number(height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		// Equal when the four channels are all but the same, as in the engine.
		public static bool operator ==(Color p, Color q)
		{
			float dr = p.r - q.r, dg = p.g - q.g, db = p.b - q.b, da = p.a - q.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object other) { return other is Color && this == (Color)other; }
		/// <summary>
		/// Gives the name when the colour matches one of the eight named colours, and the channels
		/// joined by commas otherwise, unlike Unity, which prints RGBA( and the channels with three
		/// decimals.
		/// </summary>
		public override string ToString()
		{
			string[] names = { "white", "black", "red", "green", "blue", "yellow", "cyan", "magenta" };
			Color[] colours = { white, black, red, green, blue, yellow, cyan, magenta };
			for (int i = 0; i < colours.Length; i++)
				if (this == colours[i]) return names[i];
			return Engine.Number(r) + "," + Engine.Number(g) + "," + Engine.Number(b) + "," + Engine.Number(a);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		// The upper bound is excluded, as in the engine's integer overload.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.DeltaTime; } }
	}

	/// <summary>
	/// The members here number from 0 upward, unlike Unity, where most keys carry their character
	/// code, such as Space at 32.
	/// </summary>
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.Pressed.Contains(key); }
	}

	// Saved as "key=value" lines in PlayerPrefs.txt in the working folder, read and written on
	// every call, so progress survives a restart.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			var values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int equals = line.LastIndexOf('=');
					if (equals > 0) values[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1), CultureInfo.InvariantCulture);
				}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message + ""); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }
}
