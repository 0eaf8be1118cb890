/*
 * Sets up the player and then drives it one typed command at a time. Start clears the engine and
 * registers the scenes, the named sounds and a Bullet prefab. It then builds a Services object
 * that outlives scene loads and loads Menu. Run splits a line into a verb and its arguments and
 * dispatches on both. Each handler stages input in Engine's shared fields (MouseDown, TouchBegan,
 * HeldKeys, HeldAxes) or sends a message, then runs Engine.Frame, which uses up one-frame input
 * and applies pending loads; Look and Prefs only print state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part: creates the kept service object, registers the scenes and
/// resources, loads Menu, and carries out the typed commands.
/// </summary>
public static class Player
{
	/// <summary>
	/// In Start each name becomes an AudioClip asset, so Resources.Load finds it under that name
	/// and a playing AudioSource prints it.
	/// </summary>
	public static readonly string[] Sounds =
	{
		"BUTTON", "LoadingSound", "INSTRUCTION PAGE_B4PLAY AREA", "CROCODILE WALK", "CROCODILE SWIM",
		"PEOPLE SCREAM", "HitMuliple", "CROCODILE EAT HUMAN", "BLOOD SPLASH",
	};

	public static void Start()
	{
		// Reset comes first because it empties objects, prefs and input, so a second Start does
		// not add to an earlier run.
		Engine.Reset();
		Scenes.Register();
		foreach (string sound in Sounds) Engine.AddAsset(sound, new AudioClip());
		// Registering the bullet as an asset takes it out of the scene object list, so loads never
		// destroy it and Named and Look never see it.
		var bullet = new GameObject("Bullet") { tag = "Bullet" };
		bullet.AddComponent<Rigidbody>().isKinematic = true;
		bullet.AddComponent<Collider>();
		Engine.AddAsset("Bullet", bullet);

		var services = new GameObject("Services");
		services.AddComponent<AdsManager>();
		services.AddComponent<PlayGameServicesHandler>();
		services.AddComponent<GPlusButtonHandler>();
		services.AddComponent<FacebookHandler>();
		services.AddComponent<Purchaser>();
		// DontDestroyOnLoad keeps this object and its components through every scene load for the
		// whole run.
		UnityEngine.Object.DontDestroyOnLoad(services);
		Load("Menu");
	}

	public static void Run(string line)
	{
		// Only spaces separate words and empty entries are dropped, so "  wait   2 " gives verb
		// wait and one argument; verbs match case-sensitively.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string[] args = words.Skip(1).ToArray();
		switch (words[0])
		{
			// Each case also checks the argument count, so a known verb with the wrong count, or
			// wait with an unparsable number, reaches the unknown-command message.
			case "load" when args.Length == 1: Load(args[0]); break;
			case "wait" when args.Length == 1 && Number(args[0], out float seconds): Wait(seconds); break;
			case "click" when args.Length == 1: Point(args[0], false); break;
			case "touch" when args.Length == 1: Point(args[0], true); break;
			case "press" when args.Length == 2 || args.Length == 3: Press(args); break;
			case "key" when args.Length == 2: Key(args); break;
			case "axis" when args.Length == 3: Axis(args); break;
			case "collide" when args.Length == 2: Contact(args, "OnCollisionEnter"); break;
			case "stay" when args.Length == 2: Contact(args, "OnCollisionStay"); break;
			case "trigger" when args.Length == 2: Contact(args, "OnTriggerEnter"); break;
			case "look" when args.Length == 0: Look(); break;
			case "prefs" when args.Length == 0: Prefs(); break;
			default: Console.WriteLine("unknown command: " + line.Trim()); break;
		}
	}

	static bool Number(string text, out float value)
	{
		// With the invariant culture, "0.5" parses the same on any locale; NumberStyles.Float also
		// accepts a sign and an exponent such as "1e-1".
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Load(string scene)
	{
		// LoadLevel only records the request. The first Frame destroys the old scene, runs the
		// builder and Awake, and the second runs Start and the first Update. An unknown name
		// prints a message, and the two frames still pass.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	static void Wait(float seconds)
	{
		// Frames are counted at 60 a second whatever Time.timeScale is: 0.5 s gives 30 frames, and
		// anything under about 0.0083 s gives none.
		for (int i = Mathf.RoundToInt(seconds * 60f); i > 0; i--) Engine.Frame();
	}

	static GameObject Named(string name)
	{
		// Active objects sort first, and OrderBy keeps creation order among ties, so with two
		// objects of one name the earliest active one wins.
		GameObject found = Engine.Live.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (found == null) Console.WriteLine("nothing named " + name + " here");
		return found;
	}

	static void Point(string name, bool touch)
	{
		GameObject target = Named(name);
		if (target == null) return;
		GUITexture picture = target.GetComponent<GUITexture>();
		if (picture == null)
		{
			Console.WriteLine(name + " is not a picture on screen");
			return;
		}
		// Example: a picture at viewport (0.4, 0.1) with a 64 x 64 inset covers x 512 to 576 and y
		// 80 to 144, so the press lands at (544, 112).
		Vector2 centre = picture.GetScreenRect().center;
		// The press lasts one frame, because Frame copies MouseDown into the mouse position and
		// then clears MouseDown and TouchBegan.
		if (touch) Engine.TouchBegan = centre;
		else Engine.MouseDown = centre;
		Engine.Frame();
	}

	static void Press(string[] args)
	{
		GameObject target = GameObject.Find(args[0]);
		object value = null;
		if (args.Length == 3)
		{
			// The number is checked before the target, so a bad third argument is reported even
			// when the object is missing.
			if (!int.TryParse(args[2], out int number))
			{
				Console.WriteLine("not a whole number: " + args[2]);
				return;
			}
			value = number;
		}
		// Time advances only after a delivered message; a missing target or method runs no frame.
		if (target == null) Console.WriteLine("no button on " + args[0] + " here");
		else if (!target.SendMessage(args[1], value)) Console.WriteLine(args[0] + " has no " + args[1]);
		else Engine.Frame();
	}

	static void Key(string[] args)
	{
		if (!Enum.TryParse(args[0], true, out KeyCode key) || !Number(args[1], out float seconds))
		{
			Console.WriteLine("no key " + args[0] + " or no seconds " + args[1]);
			return;
		}
		Engine.HeldKeys.Add(key);
		// At least one frame is held, so GetKeyDown sees the key in a frame where it was not held
		// before; "key Space 0" still gives one press.
		Wait(Math.Max(seconds, 1f / 60f));
		Engine.HeldKeys.Remove(key);
	}

	static void Axis(string[] args)
	{
		if (!Number(args[1], out float value) || !Number(args[2], out float seconds))
		{
			Console.WriteLine("axis takes a value and seconds");
			return;
		}
		// A held axis overrides the arrow keys in Input.GetAxis for that name; with 0 seconds it
		// is removed before any frame sees it.
		Engine.HeldAxes[args[0]] = value;
		Wait(seconds);
		Engine.HeldAxes.Remove(args[0]);
	}

	static void Contact(string[] args, string message)
	{
		GameObject receiver = Named(args[0]), other = Named(args[1]);
		if (receiver == null || other == null) return;
		// Collision messages get a Collision wrapping the other object, while OnTriggerEnter gets
		// the other's Collider, so that object needs one.
		object contact = new Collision(other);
		if (message == "OnTriggerEnter")
		{
			contact = other.GetComponent<Collider>();
			if (contact == null)
			{
				Console.WriteLine(args[1] + " has no collider");
				return;
			}
		}
		if (!receiver.SendMessage(message, contact)) Console.WriteLine(args[0] + " takes no " + message);
		Engine.Frame();
	}

	static void Look()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		GameObject camera = GameObject.FindWithTag("MainCamera");
		if (camera != null) Console.WriteLine("camera at " + camera.transform.position);
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
		{
			Animation clips = player.GetComponent<Animation>();
			string playing = clips == null ? "" : string.Concat(clips.Cast<AnimationState>().Where(s => clips.IsPlaying(s.name)).Select(s => ", playing " + s.name));
			Console.WriteLine(player.name + " at " + player.transform.position + ", heading " + Mathf.RoundToInt(player.transform.eulerAngles.y) + playing);
		}
		foreach (GameObject go in Engine.Live.Where(g => g.activeInHierarchy))
		{
			// Only the first non-empty enabled text is shown, GUIText before UI Text; newlines
			// become " / " to keep each object on one line.
			string text = go.GetComponents<GUIText>().Where(t => t.enabled).Select(t => t.text)
				.Concat(go.GetComponents<UnityEngine.UI.Text>().Where(t => t.enabled).Select(t => t.text))
				.FirstOrDefault(t => !string.IsNullOrEmpty(t));
			if (text != null) Console.WriteLine(go.name + ": " + text.Replace("\n", " / ") + Where(go));
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null && texture.enabled)
				Console.WriteLine("picture " + go.name + (texture.texture ? " (" + texture.texture.name + ")" : "") + Where(go));
			if (go.GetComponents<UnityEngine.UI.Image>().Any(i => i.enabled)) Console.WriteLine("picture " + go.name + Where(go));
		}
	}

	/// <summary>GUI pictures and texts stand in viewport units; UI elements in screen pixels.</summary>
	static string Where(GameObject go)
	{
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null)
		{
			Rect r = texture.GetScreenRect();
			// The rect counts as on screen if it overlaps 0 to 1280 by 0 to 800 at all; a rect
			// that only touches an edge counts as off.
			return r.x < Screen.width && r.x + r.width > 0f && r.y < Screen.height && r.y + r.height > 0f ? "" : " (off screen)";
		}
		Vector3 p = go.transform.position;
		bool legacy = go.GetComponent<GUIText>() != null;
		// GUIText positions are checked against 0 to 1 and other objects against the pixel size,
		// edges inclusive; an object with neither component is judged in pixels.
		float width = legacy ? 1f : Screen.width, height = legacy ? 1f : Screen.height;
		return p.x >= 0f && p.x <= width && p.y >= 0f && p.y <= height ? "" : " (off screen)";
	}

	static void Prefs()
	{
		// Ordinal order compares character codes, so upper-case keys sort before lower-case ones.
		foreach (var pref in Engine.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
			Console.WriteLine(pref.Key + " = " + pref.Value);
	}
}
