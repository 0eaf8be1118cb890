// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the player loop (scene
// loads, frames, Invoke) and the static services the scripts use: Time, Input, Application,
// Screen, PlayerPrefs, Resources and Debug. Engine is this stand-in's own face for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<MonoBehaviour> toWake = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
		internal static bool building;
		internal static int pendingLoad = -1;

		/// <summary>The scenes in build order: a name and the builder that creates its objects.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		/// <summary>Exceptions that scripts threw; like Unity, the frame goes on after logging them.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		// Input that the host holds down or gives for one frame.
		public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> HeldAxes = new Dictionary<string, float>();
		public static Vector2? MouseDown;
		public static Vector2? TouchBegan;
		internal static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		internal static Vector3 mousePosition;

		public static IEnumerable<GameObject> Live { get { return objects.Where(Object.Alive).ToList(); } }
		public static IReadOnlyDictionary<string, object> Prefs { get { return prefs; } }

		/// <summary>Registers a loadable resource; a GameObject registered here is a prefab, not part of any scene.</summary>
		public static void AddAsset(string name, Object asset)
		{
			asset.name = name;
			assets[name] = asset;
			if (asset is GameObject go) objects.Remove(go);
		}

		/// <summary>Forgets every object, setting and input, as a fresh start of the player.</summary>
		public static void Reset()
		{
			objects.Clear(); components.Clear(); toDestroy.Clear(); invokes.Clear(); toWake.Clear();
			prefs.Clear(); HeldKeys.Clear(); HeldAxes.Clear(); keysLastFrame.Clear(); Exceptions.Clear();
			MouseDown = null; TouchBegan = null; pendingLoad = -1;
			Time.time = 0f; Time.timeScale = 1f; AudioListener.volume = 1f;
			Application.loadedLevel = -1; Application.loadedLevelName = string.Empty;
		}

		internal static bool Call(MonoBehaviour target, string methodName, object arg = null)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var key = Tuple.Create(target.GetType(), methodName, arg == null);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = target.GetType().GetMethods(flags).FirstOrDefault(m => m.Name == methodName
					&& m.GetParameters().Length == (arg == null ? 0 : 1));
			if (method == null) return false;
			try
			{
				method.Invoke(target, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Exceptions.Add(e.InnerException);
				Console.Error.WriteLine("Exception in " + target.GetType().Name + "." + methodName + ": " + e.InnerException);
			}
			return true;
		}

		static bool Running(MonoBehaviour mb) { return Object.Alive(mb) && mb.enabled && mb.gameObject.activeInHierarchy; }

		/// <summary>One frame: Starts due, Update, due Invokes, animations, LateUpdate, OnGUI, then destroys and a pending scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			if (MouseDown.HasValue) mousePosition = MouseDown.Value;

			List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour mb in scripts.Where(m => !m.started))
			{
				if (!Running(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			Each(scripts, "Update");

			foreach (Invocation due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!Object.Alive(due.target)) continue;
				if (due.repeat > 0f) due.due += due.repeat;
				else invokes.Remove(due);
				Call(due.target, due.method);
			}

			foreach (Animation animation in components.OfType<Animation>().Where(a => Object.Alive(a) && a.gameObject.activeInHierarchy).ToList())
				animation.Advance(Time.deltaTime);

			Each(scripts, "LateUpdate");
			Each(scripts, "OnGUI");

			MouseDown = null;
			TouchBegan = null;
			keysLastFrame.Clear();
			keysLastFrame.UnionWith(HeldKeys);

			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingLoad >= 0) LoadNow();
		}

		static void Each(List<MonoBehaviour> scripts, string methodName)
		{
			foreach (MonoBehaviour mb in scripts)
				if (mb.started && Running(mb)) Call(mb, methodName);
		}

		static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components) DestroyNow(c);
				objects.Remove(go);
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (o is Component c)
			{
				components.Remove(c);
				invokes.RemoveAll(i => i.target == c);
			}
			o.destroyed = true;
		}

		static void LoadNow()
		{
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject go in objects.Where(g => !g.kept).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index].Key;
			building = true;
			try { Scenes[index].Value(); }
			finally { building = false; }
			List<MonoBehaviour> waking = toWake.ToList();
			toWake.Clear();
			foreach (MonoBehaviour mb in waking) Call(mb, "Awake");
		}

		internal static void RequestLoad(int index) { pendingLoad = index; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space, UpArrow, DownArrow, LeftArrow, RightArrow, P, Escape, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.HeldKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !Engine.keysLastFrame.Contains(key); }

		/// <summary>A held key, a held on-screen joystick axis or a pressed mouse button.</summary>
		public static bool anyKey { get { return Engine.HeldKeys.Count > 0 || Engine.HeldAxes.Count > 0 || Engine.MouseDown.HasValue; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.MouseDown.HasValue; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static int touchCount { get { return Engine.TouchBegan.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Began, position = Engine.TouchBegan.Value }; }

		/// <summary>A held axis, else the arrow keys, as Unity's default Horizontal and Vertical axes.</summary>
		public static float GetAxis(string axisName)
		{
			if (Engine.HeldAxes.TryGetValue(axisName, out float value)) return value;
			if (axisName == "Vertical") return Key(KeyCode.UpArrow) - Key(KeyCode.DownArrow);
			if (axisName == "Horizontal") return Key(KeyCode.RightArrow) - Key(KeyCode.LeftArrow);
			return 0f;
		}

		static float Key(KeyCode key) { return GetKey(key) ? 1f : 0f; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	/// <summary>The 1280 x 800 design size that the scripts scale from.</summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Takes effect at the end of the frame; names match case-insensitively.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.Scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
			else Engine.RequestLoad(index);
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.Scenes.Count) Console.WriteLine("Scene " + index + " couldn't be loaded: it is not in the build.");
			else Engine.RequestLoad(index);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) { return Engine.prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return Engine.prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Engine.prefs[key] = value; }
		public static bool HasKey(string key) { return Engine.prefs.ContainsKey(key); }
		public static void DeleteAll() { Engine.prefs.Clear(); }
	}

	public static class Resources
	{
		/// <summary>What the host registered under that name, else null.</summary>
		public static Object Load(string path) { return Engine.assets.TryGetValue(path, out Object o) ? o : null; }
	}

	/// <summary>Writes to standard error, as a player's log would.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
}
