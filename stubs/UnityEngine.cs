// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the
// example and the tests call. Objects, activation and the lifecycle messages, Instantiate, a step
// loop for Start, coroutines, Invoke and scene loads, and PlayerPrefs kept in memory. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o)
		{
			// Takes effect at once, where Unity's Object.Destroy waits until after the current
			// Update loop.
			if (o is GameObject g) g.Remove(); else o.destroyed = true;
		}

		/// <summary>Copies the whole GameObject; fields that point into the original point at the copy's part.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = src.Copy(map, "(Clone)");
			foreach (Component k in map.Values.OfType<Component>())
				for (System.Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(k) is Object v && map.TryGetValue(v, out Object n)) f.SetValue(k, n);
			copy.transform.position = src.transform.position;
			if (copy.activeSelf) copy.Propagate(true);
			return (T)map[original];
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		/// <summary>Every live GameObject, in creation order (the host's view of the scene).</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour m) m.Wake();
			return c;
		}

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(value);
		}

		internal void Propagate(bool on)
		{
			Transform[] children = transform.children.ToArray();
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && m) { if (on) m.Wake(); else m.Call("OnDisable"); }
			foreach (Transform t in children)
				if (t.gameObject && t.gameObject.activeSelf) t.gameObject.Propagate(on);
		}

		/// <summary>
		/// A method that no component has is passed over silently, where Unity's SendMessage,
		/// requiring a receiver by default, logs an error; here it also reaches components that are
		/// not MonoBehaviours.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				c.GetType().GetMethod(method, MonoBehaviour.Any)?.Invoke(c, new[] { value });
		}

		internal void Remove()
		{
			if (activeInHierarchy) Propagate(false);
			transform.parent?.children.Remove(transform);
			Kill();
		}

		void Kill()
		{
			destroyed = true;
			all.Remove(this);
			components.ForEach(c => { if (c is MonoBehaviour m && m.awake) m.Call("OnDestroy"); c.destroyed = true; });
			transform.children.ForEach(t => t.gameObject.Kill());
		}

		internal GameObject Copy(Dictionary<Object, Object> map, string suffix)
		{
			var g = new GameObject(name + suffix) { activeSelf = activeSelf };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				var k = (Component)c.Clone();
				k.gameObject = g;
				if (k is MonoBehaviour m) m.awake = m.queued = false;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in transform.children)
			{
				Transform child = t.gameObject.Copy(map, "").transform;
				child._parent = g.transform;
				g.transform.children.Add(child);
			}
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position
		{
			// Adds only the parent's position, where Unity's Transform also applies the parents'
			// rotation and scale.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			position = world;
		}
	}

	public class MonoBehaviour : Component
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awake, queued;

		internal void Call(string method) { GetType().GetMethod(method, Any, null, System.Type.EmptyTypes, null)?.Invoke(this, null); }

		internal void Wake()
		{
			if (!awake) { awake = true; Call("Awake"); }
			Call("OnEnable");
			if (!queued) { queued = true; Engine.starts.Add(this); }
		}

		/// <summary>
		/// Returns nothing, where Unity's StartCoroutine returns a Coroutine; a yielded null
		/// resumes on the next Step and a WaitForSeconds once that much Step time has passed.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
		public void Invoke(string method, float time) { Engine.Schedule(this, time, 0, () => Call(method)); }
	}

	/// <summary>The stand-in's own loop: what Unity does between frames.</summary>
	public static class Engine
	{
		class Timer { public float due; public int step; public MonoBehaviour owner; public System.Action run; }
		static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
		static float now;
		static int step;

		internal static void Schedule(MonoBehaviour owner, float delay, int steps, System.Action run)
		{
			timers.Add(new Timer { due = now + delay, step = step + steps, owner = owner, run = run });
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			var wait = routine.Current as WaitForSeconds;
			Schedule(owner, wait == null ? 0 : wait.seconds, wait == null ? 1 : 0, () => Resume(owner, routine));
		}

		/// <summary>Lets time pass: pending Starts, a pending level load, then due coroutines and invokes in time order.</summary>
		public static void Step(float seconds)
		{
			step++;
			foreach (MonoBehaviour m in starts.ToArray())
				if (!m || m.gameObject.activeInHierarchy) { starts.Remove(m); if (m) m.Call("Start"); }
			if (Application.pending != null)
			{
				foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray()) Object.Destroy(g);
				timers.Clear();
				starts.Clear();
				Application.loadedLevelName = Application.pending;
				Application.pending = null;
				Application.scenes[Application.loadedLevelName]();
			}
			float end = now + seconds;
			for (Timer t; (t = timers.Where(x => x.due <= end + 0.0001f && x.step <= step).OrderBy(x => x.due).FirstOrDefault()) != null;)
			{
				timers.Remove(t);
				now = System.Math.Max(now, t.due);
				if (t.owner && t.owner.gameObject.activeInHierarchy) t.run();
			}
			now = end;
		}
	}

	public static class Application
	{
		/// <summary>The scene builders, registered by the host under the scenes' names; the build index is the order.</summary>
		public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		internal static string pending;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return scenes.Keys.ToList().IndexOf(loadedLevelName); } }
		public static void LoadLevel(string name) { pending = name; }
		public static void LoadLevel(int index) { pending = scenes.Keys.ElementAt(index); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	}

	public class Sprite : Object { }
	public class Collider2D : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from then on, where Unity's turns false when playback ends; no
		/// sound is made.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)System.Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720, where Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time
	{
		/// <summary>
		/// Engine.Step never reads this, so setting it to 0 does not pause timers or WaitForSeconds
		/// as it does in Unity.
		/// </summary>
		public static float timeScale = 1;
	}

	/// <summary>Saved values, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> all = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return all.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { all[key] = value; }
		public static string GetString(string key) { return all.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { all[key] = value; }
		public static bool HasKey(string key) { return all.ContainsKey(key); }
		public static void DeleteAll() { all.Clear(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Sprite overrideSprite; }
	public class Text : Component { public string text; }
	public class Button : Component { public Image image; }
	public class Toggle : Component { public bool isOn; }
}
