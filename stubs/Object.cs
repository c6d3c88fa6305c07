// Stand-in for the Unity engine (UnityEngine, 4.x API): objects, game objects, components and
// scripts. Scene objects are found by name and tag, scripts get their messages by reflection
// through Engine, and activity follows the parent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Removal happens at once here, unlike Unity, which delays destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject) ((GameObject)obj).Remove();
			else if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.Root().gameObject.kept = true;
		}

		// A clone named "NAME(Clone)" in the current scene, with the original's tag, scale and
		// component fields; its scripts wake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			// The rotation argument is ignored here, whereas Unity applies it. Children are not
			// cloned either, while Unity copies the whole hierarchy.
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) clone.Attach(c.Copy());
			clone.Wake();
			return clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.Active())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			var result = (Object[])System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, destroyed, kept;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			inScene = !Engine.MakingPrefab;
			Attach(new Transform());
			if (inScene) Engine.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Light light { get { return (Light)GetComponent(typeof(Light)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			Attach(c);
			Wake();
			return c;
		}

		// The script type is looked up by name among all loaded types, as in the engine.
		public Component AddComponent(string className) { return AddComponent(Engine.TypeNamed(className)); }

		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

		public static GameObject Find(string name) { return Engine.Nth(name, 0); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.Active())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		// Awake for each script not yet awake, on this object and its children, once they are
		// active in the scene and the scene is built.
		internal void Wake()
		{
			if (!inScene || Engine.Loading || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				var script = c as MonoBehaviour;
				if (script != null && !script.awake)
				{
					script.awake = true;
					Engine.Call(script, "Awake", null);
				}
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.Objects.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Light light { get { return owner.light; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Component GetComponent(string type) { return owner.GetComponent(type); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awake = copy.started = false;
			return copy;
		}

		// Runs at once up to the first yield, then in the frames that follow.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Run(new Engine.Routine { owner = this, steps = routine });
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		/// <summary>
		/// The angles are simply added to eulerAngles in this stub, unlike Unity, which rotates
		/// about local axes and composes the rotation as a quaternion.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}
	}
}
