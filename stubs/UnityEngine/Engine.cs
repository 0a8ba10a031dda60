// Stand-in for the Unity engine (UnityEngine): the player loop and a small driver. The host (the
// example, or a test) sets BuildScene, calls NewGame with the first scene, then runs frames and
// feeds touches and keys through Tap, Swipe, Key and Wait.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of game time in one frame, and the fixed physics step.</summary>
		public const float Step = 0.02f;
		/// <summary>Where a touch meets no element: the strip above the elements' rows.</summary>
		public static readonly Vector2 Nowhere = new Vector2(640, 660);
		/// <summary>Builds the named scene's objects and scripts; set by the host.</summary>
		public static Action<string> BuildScene;
		/// <summary>Where the engine and the stand-ins print what they were asked to do.</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>Exceptions the scripts threw; as in the engine, the frame goes on.</summary>
		public static readonly List<string> errors = new List<string>();
		public static string scene;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		/// <summary>Placeholders made for script fields, with how many fields and lookups hold each.</summary>
		static readonly Dictionary<GameObject, int> holds = new Dictionary<GameObject, int>();
		static readonly List<Filled> fills = new List<Filled>();
		static double now, fixedNow;
		static string keptIn;
		static int frameCount, cells;

		/// <summary>
		/// Starts the game afresh: time and the scripts' statics are cleared, the saved values are
		/// read from prefsFile where one is named and exists (else none), then the scene loads.
		/// </summary>
		public static void NewGame(string firstScene, string prefsFile = null)
		{
			Unload();
			PlayerPrefs.values.Clear();
			keptIn = prefsFile;
			if (File.Exists(keptIn))
				foreach (string line in File.ReadAllLines(keptIn))
				{
					string[] pair = line.Split(' ');
					PlayerPrefs.values[pair[0]] = int.Parse(pair[1]);
				}
			errors.Clear();
			now = fixedNow = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			quit = false;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (typeof(MonoBehaviour).IsAssignableFrom(t) && a != typeof(Engine).Assembly)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			Load(firstScene);
		}

		/// <summary>Writes the saved values to the file NewGame named, a key and its value a line, as the device keeps them between starts.</summary>
		public static void Keep()
		{
			if (keptIn != null) File.WriteAllLines(keptIn, PlayerPrefs.values.Select(p => p.Key + " " + p.Value));
		}

		/// <summary>A template object outside the scene; a script field of that name gets it.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject go = new GameObject(name, true);
			foreach (Type t in components) go.AddComponent(t);
			prefabs[name] = go;
			return go;
		}

		/// <summary>Runs one frame: fixed steps, Update, coroutines, animations, then any scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			double dt = Step * Time.timeScale;
			now += dt;
			Time.time = (float)now;
			Time.deltaTime = (float)dt;
			while (fixedNow + Step <= now + 1e-7)
			{
				fixedNow += Step;
				Each("FixedUpdate");
				Physics();
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!Live(c.owner)) coroutines.Remove(c);
				else if (c.frame < frameCount && Time.time >= c.resumeAt) Resume(c);
			}
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Animation a in go.components.OfType<Animation>())
						foreach (AnimationState s in a.states.Values) if (s.enabled) s.time += Time.deltaTime;
			foreach (Object o in doomed) Remove(o);
			doomed.Clear();
			Input.current = new Touch[0];
			Input.keys.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		/// <summary>Runs frames for that many seconds (frames still run while time is stopped).</summary>
		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0 && !quit; i--) Frame();
		}

		/// <summary>A touch that begins on the element of the object with that name or tag (anywhere no element lies when null) and ends on the next frame; one frame without a touch follows.</summary>
		public static bool Tap(string target)
		{
			Vector2 at = Nowhere;
			if (target != null)
			{
				GUIElement e = Matching(target, o => o.name).Concat(Matching(target, o => o.tag))
					.Select(o => (GUIElement)o.Find(typeof(GUIElement))).FirstOrDefault(x => x != null);
				if (e == null) return false;
				at = CellCentre(e.cell);
			}
			Feed(new Touch { position = at, phase = TouchPhase.Began });
			Feed(new Touch { position = at, phase = TouchPhase.Ended, deltaTime = Step });
			Frame();
			return true;
		}

		/// <summary>A touch that begins where no element lies, moves by delta in one frame, then ends; one frame without a touch follows.</summary>
		public static void Swipe(Vector2 delta)
		{
			Feed(new Touch { position = Nowhere, phase = TouchPhase.Began });
			Feed(new Touch { position = Nowhere + delta, deltaPosition = delta, deltaTime = Step, phase = TouchPhase.Moved });
			Feed(new Touch { position = Nowhere + delta, deltaTime = Step, phase = TouchPhase.Ended });
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
			Frame();
		}

		/// <summary>The scene's name and what the screen holds: shown texts, shown textures, playing clips.</summary>
		public static List<string> Show()
		{
			List<string> texts = new List<string>(), textures = new List<string>(), clips = new List<string>();
			foreach (GameObject go in objects)
				if (go.active && !go.destroyed)
					foreach (Component c in go.components)
					{
						GUIText text = c as GUIText;
						if (text != null && text.enabled && text.text != "") texts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
						if (c is GUITexture && ((GUITexture)c).enabled) textures.Add(go.name);
						if (c is Animation)
							foreach (AnimationState s in ((Animation)c).states.Values) if (s.enabled) clips.Add(go.name + ":" + s.name);
					}
			return new List<string> { "scene " + scene, "texts: " + string.Join(" | ", texts),
				"textures: " + string.Join(", ", textures), "playing: " + string.Join(", ", clips) };
		}

		static void Feed(Touch touch)
		{
			Input.current = new[] { touch };
			Frame();
		}

		static void Load(string name)
		{
			pendingLevel = null;
			Unload();
			scene = name;
			BuildScene(name);
		}

		static void Unload()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			objects.Clear();
			scripts.Clear();
			coroutines.Clear();
			prefabs.Clear();
			doomed.Clear();
			holds.Clear();
			fills.Clear();
			pendingLevel = null;
			cells = 0;
		}

		internal static int NextCell() { return cells++; }

		/// <summary>Elements get cells 20 by 10 pixels, 64 to a row, in the lower 600 pixels of the screen.</summary>
		internal static int CellAt(Vector3 p)
		{
			if (p.x < 0 || p.x >= Screen.width || p.y < 0 || p.y >= 600) return -1;
			return (int)(p.y / 10) * 64 + (int)(p.x / 20);
		}

		static Vector2 CellCentre(int cell) { return new Vector2(cell % 64 * 20 + 10, cell / 64 * 10 + 5); }

		/// <summary>
		/// The live object with that tag (or name), else one whose tag (or name) differs only in case
		/// (a script field and a tag that name the same placeholder), else a new blank one with that
		/// tag and name; one made for a script field is counted as a placeholder (see Release).
		/// </summary>
		internal static GameObject Named(string key, bool byTag, bool forField = false)
		{
			GameObject found = Matching(key, o => byTag ? o.tag : o.name).FirstOrDefault();
			if (found == null)
			{
				found = new GameObject(key) { tag = key };
				if (forField) holds[found] = 0;
			}
			if (holds.ContainsKey(found)) holds[found]++;
			return found;
		}

		static IEnumerable<GameObject> Matching(string key, Func<GameObject, string> by)
		{
			List<GameObject> live = objects.Where(o => !o.destroyed).OrderBy(o => o.active ? 0 : 1).ToList();
			return live.Where(o => by(o) == key).Concat(live.Where(o => string.Equals(by(o), key, StringComparison.OrdinalIgnoreCase)));
		}

		internal static void Added(Component c)
		{
			MonoBehaviour script = c as MonoBehaviour;
			if (script == null) return;
			Fill(script);
			scripts.Add(script);
			Call(script, "Awake");
			Call(script, "OnEnable");
		}

		/// <summary>A public engine-type field left null gets the prefab or the scene object tagged after the field.</summary>
		static void Fill(MonoBehaviour script)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (t.Assembly != typeof(Engine).Assembly || !typeof(Object).IsAssignableFrom(t) || f.GetValue(script) != null) continue;
				GameObject prefab;
				if (t == typeof(Material)) f.SetValue(script, new Material(f.Name));
				else if (prefabs.TryGetValue(f.Name, out prefab)) f.SetValue(script, t == typeof(GameObject) ? prefab : (object)prefab.Find(t));
				else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
				{
					GameObject go = Named(f.Name, true, true);
					object value = t == typeof(GameObject) ? go : (object)go.GetComponent(t);
					f.SetValue(script, value);
					fills.Add(new Filled { script = script, field = f, value = value, placeholder = go });
				}
			}
		}

		/// <summary>
		/// A placeholder made for a field that the script's Start then points elsewhere, and that no
		/// other field or lookup holds, is not part of the scene: it goes.
		/// </summary>
		static void Release(MonoBehaviour script)
		{
			foreach (Filled f in fills.Where(x => x.script == script).ToArray())
			{
				fills.Remove(f);
				if (!Equals(f.field.GetValue(script), f.value) && holds.ContainsKey(f.placeholder) && --holds[f.placeholder] == 0) Remove(f.placeholder);
			}
		}

		class Filled
		{
			public MonoBehaviour script;
			public FieldInfo field;
			public object value;
			public GameObject placeholder;
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) copy.components.Add(c.CopyFor(copy));
			foreach (Component c in copy.components.Skip(1).ToArray()) Added(c);
			return original is GameObject ? copy : (Object)copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>The object goes at the end of the frame.</summary>
		internal static void Destroy(Object o) { doomed.Add(o); }

		static void Remove(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (Live(c)) Call(c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Component c in go.components)
			{
				if (Live(c)) Call(c, "OnDisable");
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static bool Live(Component c)
		{
			Behaviour b = c as Behaviour;
			return !c.destroyed && !c.gameObject.destroyed && c.gameObject.active && (b == null || b.enabled);
		}

		/// <summary>Starts the live scripts not yet started, in the order they were added, then calls the message on each.</summary>
		static void Each(string message)
		{
			foreach (MonoBehaviour s in scripts.ToArray())
				if (Live(s) && !s.started)
				{
					s.started = true;
					IEnumerator routine = Call(s, "Start") as IEnumerator;
					if (routine != null) StartCoroutine(s, routine);
					Release(s);
				}
			foreach (MonoBehaviour s in scripts.ToArray())
				if (Live(s) && s.started) Call(s, message);
		}

		static void Physics()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.Find(typeof(Rigidbody)) as Rigidbody;
				if (go.destroyed || !go.active || body == null || (body.velocity.x == 0 && body.velocity.y == 0 && body.velocity.z == 0)) continue;
				go.transform.position = go.transform.position + body.velocity * Step;
				Collider mine = go.Find(typeof(Collider)) as Collider;
				if (mine == null) continue;
				foreach (GameObject other in objects.ToArray())
				{
					Collider theirs = other.Find(typeof(Collider)) as Collider;
					if (other == go || theirs == null || other.destroyed || !other.active) continue;
					if (!Overlap(go.transform, other.transform)) body.touching.Remove(theirs);
					else if (body.touching.Add(theirs))
					{
						if (mine.isTrigger || theirs.isTrigger)
						{
							Send(go, "OnTriggerEnter", theirs);
							Send(other, "OnTriggerEnter", mine);
						}
						else
						{
							Send(go, "OnCollisionEnter", new Collision { gameObject = other });
							Send(other, "OnCollisionEnter", new Collision { gameObject = go });
						}
					}
				}
			}
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position;
			return Math.Abs(d.x) < (Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)) / 2
				&& Math.Abs(d.y) < (Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y)) / 2
				&& Math.Abs(d.z) < (Math.Abs(a.localScale.z) + Math.Abs(b.localScale.z)) / 2;
		}

		static void Send(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour>().ToArray())
				if (Live(s)) Call(s, message, argument);
		}

		static object Call(Component c, string message, params object[] args)
		{
			string key = c.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Fail(c.GetType().Name + "." + message, e); return null; }
		}

		static void Fail(string where, Exception e)
		{
			string line = where + ": " + e.GetType().Name + ": " + e.Message;
			errors.Add(line + "\n" + e.StackTrace);
			Console.Error.WriteLine(line);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Fail(c.owner.GetType().Name + " coroutine", e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			c.frame = frameCount;
		}
	}
}
