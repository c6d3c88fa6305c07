// Stand-in for the Unity engine's player loop, the host part that no script calls: the example
// registers a builder for each scene, starts one, and drives frames of 0.02 s, mouse and keyboard
// input and the page's SendMessage through it. Everything the game prints goes through Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float DeltaTime = 0.02f;
		internal static double Now;
		internal static bool Loading, MakingPrefab;
		internal static string Pending;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
		internal static readonly List<string> Drawn = new List<string>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal double until;
		}

		public static void Scene(string name, Action build) { scenes[name] = build; }

		// Everything from an earlier run goes, kept objects too, then the scene loads.
		public static void Start(string scene)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			foreach (GameObject go in Objects.ToArray()) go.Remove();
			routines.Clear();
			Pressed.Clear();
			Drawn.Clear();
			Now = 0;
			Pending = null;
			Load(scene);
		}

		// An object outside the scene, for Instantiate: never found, updated or woken.
		public static GameObject Prefab(string name)
		{
			MakingPrefab = true;
			try { return new GameObject(name); }
			finally { MakingPrefab = false; }
		}

		static void Load(string name)
		{
			foreach (GameObject go in Objects.ToArray())
				if (!go.transform.Root().gameObject.kept) go.Remove();
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Print("Level '" + name + "' couldn't be loaded");
				return;
			}
			Loading = true;
			try { build(); }
			finally { Loading = false; }
			Application.loadedLevelName = name;
			Print("scene " + name);
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null) go.Wake();
			// The scene's first frame, so that what it shows is there before any input.
			Frame();
		}

		// Start before a script's first Update, then the input, Update, coroutines, OnGUI, and a
		// pending load.
		internal static void Frame(Action input = null)
		{
			Now += DeltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && Running(script))
				{
					script.started = true;
					Call(script, "Start", null);
				}
			if (input != null) input();
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script)) Call(script, "Update", null);
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routines.Contains(routine) && Now + 1e-6 >= routine.until) Step(routine);
			}
			Drawn.Clear();
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script)) Call(script, "OnGUI", null);
			Pressed.Clear();
			if (Pending != null)
			{
				string name = Pending;
				Pending = null;
				Load(name);
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / DeltaTime); i > 0; i--) Frame();
		}

		public static void Key(KeyCode key)
		{
			Pressed.Add(key);
			Frame();
		}

		// OnMouseEnter, OnMouseExit or OnMouseDown to the index-th active object of that name.
		public static void Mouse(string message, string name, int index)
		{
			GameObject target = Nth(name, index);
			if (target == null)
			{
				Print("no " + name + " " + index);
				return;
			}
			Frame(() =>
			{
				foreach (Component c in target.components.ToArray())
					if (c is MonoBehaviour) Call(c, message, null);
			});
		}

		// The page's SendMessage to the first active object of that name.
		public static void Send(string name, string method, object value)
		{
			GameObject target = GameObject.Find(name);
			if (target == null)
				Print("no " + name + " 0");
			else
				Frame(() => Send(target, method, value));
		}

		internal static void Send(GameObject target, string method, object value)
		{
			bool received = false;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && Call(c, method, value)) received = true;
			if (!received) Print("SendMessage " + method + " has no receiver!");
		}

		// The scene as a player sees it: each active object with its index among those of its
		// name, then what OnGUI drew in the last frame.
		public static string Show()
		{
			var text = new StringBuilder("screen " + Application.loadedLevelName + "\n");
			var counts = new Dictionary<string, int>();
			foreach (GameObject go in Active())
			{
				int n;
				counts.TryGetValue(go.name, out n);
				counts[go.name] = n + 1;
				text.Append(go.name + " " + n);
				GUITexture image = go.guiTexture;
				if (image != null) text.Append(" texture " + (image.texture == null ? "none" : image.texture.name) + " inset " + image.pixelInset);
				GUIText label = go.guiText;
				if (label != null) text.Append(" text \"" + label.text.Replace("\n", "\\n") + "\"" + (label.color.a < 1 ? " alpha " + Number(label.color.a) : ""));
				Renderer look = go.renderer;
				if (look != null && look.sharedMaterial != null) text.Append(" material " + look.sharedMaterial.name + " " + look.sharedMaterial.color);
				if (go.rigidbody != null) text.Append(" thrown");
				if (go.light != null) text.Append(" light " + (go.light.enabled ? "on" : "off"));
				if (go.camera != null) text.Append(" camera " + go.transform.position + " size " + Number(go.camera.orthographicSize));
				text.Append("\n");
			}
			foreach (string drawn in Drawn) text.Append("gui " + drawn + "\n");
			return text.ToString();
		}

		internal static void Print(string line) { Console.WriteLine(line); }

		internal static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

		internal static GameObject[] Active() { return Objects.FindAll(go => go.activeInHierarchy).ToArray(); }

		internal static Type TypeNamed(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (type.Name == name && typeof(Component).IsAssignableFrom(type)) return type;
			throw new ArgumentException("no component type " + name);
		}

		internal static void Run(Routine routine)
		{
			routines.Add(routine);
			Step(routine);
		}

		// Up to the next yield: WaitForSeconds resumes after that much game time, anything else
		// in the next frame.
		static void Step(Routine routine)
		{
			bool more;
			try { more = routine.steps.MoveNext(); }
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			var wait = routine.steps.Current as WaitForSeconds;
			routine.until = Now + (wait != null ? wait.seconds : 0.001);
		}

		// A message by reflection, private methods too; what the script throws is printed and the
		// run goes on.
		internal static bool Call(Component target, string method, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m == null) continue;
				try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
				catch (TargetInvocationException e) { Report(e.InnerException); }
				return true;
			}
			return false;
		}

		static void Report(Exception e) { Print(e.GetType().Name + ": " + e.Message); }

		static MonoBehaviour[] Scripts() { return (MonoBehaviour[])Object.FindObjectsOfType(typeof(MonoBehaviour)); }

		static bool Running(MonoBehaviour script) { return script.enabled && script.awake && script.gameObject.activeInHierarchy && !script.gameObject.destroyed; }

		internal static GameObject Nth(string name, int index)
		{
			foreach (GameObject go in Active())
				if (go.name == name && index-- == 0) return go;
			return null;
		}
	}
}
