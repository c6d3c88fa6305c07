// Stand-in for the Unity engine (UnityEngine, 4.x API): the built-in components and assets the
// scripts use. Nothing is drawn or played: GUI elements, renderers and lights keep their values
// for Engine.Show, a played sound is printed as "sound CLIP", and physics keeps the forces given.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class Flare : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool instanced;

		// The first use gives this renderer its own copy, so changing it leaves the others alone.
		public Material material
		{
			get
			{
				if (!instanced && sharedMaterial != null) sharedMaterial = new Material(sharedMaterial);
				instanced = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}

		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.instanced = false;
			return copy;
		}
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float spotAngle = 30;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Flare flare;
		public float fadeSpeed = 3;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Engine.Print("sound " + (clip == null ? "none" : clip.name)); }
	}

	public class Rigidbody : Component
	{
		Vector3 force;
		public void AddForce(Vector3 force) { this.force = this.force + force; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Active())
					if (go.tag == "MainCamera" && go.camera != null) return go.camera;
				return null;
			}
		}

		// Orthographic view along z, centred on a 4:3 screen: the visible height is twice
		// orthographicSize.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 origin = transform.position;
			return new Vector3(0.5f + (position.x - origin.x) / (2 * orthographicSize * 4 / 3), 0.5f + (position.y - origin.y) / (2 * orthographicSize), position.z - origin.z);
		}
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		// Text measured as 7 pixels a character of its longest line and 15 pixels a line.
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			return new Vector2(longest * 7, lines.Length * 15);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	// Each frame's drawing is noted for Engine.Show: the texture and the size of the group it is
	// clipped to.
	public static class GUI
	{
		static readonly Stack<Rect> groups = new Stack<Rect>();
		public static GUISkin skin = new GUISkin();

		public static void BeginGroup(Rect position) { groups.Push(position); }
		public static void EndGroup() { groups.Pop(); }

		public static void DrawTexture(Rect position, Texture image)
		{
			Rect area = groups.Count > 0 ? groups.Peek() : position;
			Engine.Drawn.Add(image.name + " " + Engine.Number(area.width) + "x" + Engine.Number(area.height));
		}
	}
}
