// Stand-in for the Unity engine (UnityEngine): objects, components and the engine services the
// scripts call, written for this project from its callers. Scenes are not written: what a scene
// lacks is a blank placeholder (see Engine.Named and Engine.Fill).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>False for null and for an object that has been destroyed.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>A copy of the object with copies of its components; given a component, the copy's matching component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool isActive = true;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab) Engine.objects.Add(this);
		}

		public bool active { get { return isActive; } set { isActive = value; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (Find(need.requiredComponent) == null) AddComponent(need.requiredComponent);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is GUIElement) ((GUIElement)c).cell = Engine.NextCell();
			if (!prefab) Engine.Added(c);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		/// <summary>The component of that kind; a blank engine component is added where the scene has none.</summary>
		public Component GetComponent(Type type)
		{
			Component c = Find(type);
			if (c == null && type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract) c = AddComponent(type);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>The scene's object with that name, or a new blank one.</summary>
		public static GameObject Find(string name) { return Engine.Named(name, false); }
		/// <summary>The scene's object with that tag, or a new blank one.</summary>
		public static GameObject FindWithTag(string tag) { return Engine.Named(tag, true); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Named(tag, true); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>Whether the component's object is active.</summary>
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal virtual Component CopyFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, and on from there in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>A screen element: each has a rectangle of its own on the screen (see Engine.NextCell).</summary>
	public class GUIElement : Behaviour
	{
		internal int cell;
		public bool HitTest(Vector3 screenPosition) { return Engine.CellAt(screenPosition) == cell; }
	}

	public class GUITexture : GUIElement { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public bool enabled;
	}

	/// <summary>Clips have no art here, so a playing clip runs on and never ends.</summary>
	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>Starts the clip at time 0 and stops the others.</summary>
		public bool Play(string animation)
		{
			Stop();
			this[animation].enabled = true;
			return true;
		}

		/// <summary>Plays the default clip.</summary>
		public bool Play() { return Play("default"); }

		/// <summary>Stops every clip and rewinds it.</summary>
		public void Stop()
		{
			foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; }
		}

		public bool isPlaying
		{
			get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; }
		}

		internal override Component CopyFor(GameObject owner)
		{
			Animation copy = (Animation)base.CopyFor(owner);
			copy.states = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values) copy.states[s.name] = new AnimationState { name = s.name, time = s.time, enabled = s.enabled };
			return copy;
		}
	}

	/// <summary>There is no sound device here: Play only marks the source as played.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour { }

	public class ParticleSystem : Component { }

	/// <summary>Mass 1, no gravity: the position moves by the velocity each fixed step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal HashSet<Collider> touching = new HashSet<Collider>();

		/// <summary>The scripts give only impulses: the velocity changes by the force.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}

		internal override Component CopyFor(GameObject owner)
		{
			Rigidbody copy = (Rigidbody)base.CopyFor(owner);
			copy.touching = new HashSet<Collider>();
			return copy;
		}
	}

	/// <summary>A box around its object: its position, its scale wide.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Resources
	{
		/// <summary>A blank material of that name: the game's art is not here.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			return systemTypeInstance == typeof(Material) ? new Material(path) : null;
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame the scene's objects go and the named scene is built.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Engine.Print("open URL " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time
	{
		/// <summary>Scaled seconds since the game started; it carries across scenes.</summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}
}
