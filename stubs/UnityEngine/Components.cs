// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the built-in components
// and assets the scripts use. Nothing is rendered and no physics is simulated; sounds are printed
// as "sound: NAME", what the player would hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	/// <summary>A legacy GUI picture; its transform.position is in viewport units (0 to 1).</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	/// <summary>A legacy GUI text; its transform.position is in viewport units (0 to 1).</summary>
	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
	}

	public enum EventType { Repaint }

	/// <summary>The frame's one OnGUI pass stands for Unity's repaint event.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public float speed = 1f;
		internal bool playing;
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
	}

	/// <summary>Clips by name with lengths that the host sets; time advances by deltaTime x speed.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		/// <summary>Loop wraps a clip; any other mode stops it at its end and rewinds it.</summary>
		public WrapMode wrapMode;

		public void AddClip(string clipName, float length) { states.Add(new AnimationState { name = clipName, length = length }); }

		public AnimationState this[string clipName] { get { return states.FirstOrDefault(s => s.name == clipName); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public bool IsPlaying(string clipName) { AnimationState s = this[clipName]; return s != null && s.playing; }

		/// <summary>Starts the first clip from its beginning.</summary>
		public bool Play()
		{
			if (states.Count == 0) return false;
			Start(states[0]);
			return true;
		}

		/// <summary>Starts the clip unless it is already playing; the others stop.</summary>
		public void CrossFade(string clipName, float fadeLength = 0.3f)
		{
			AnimationState s = this[clipName];
			if (s != null && !s.playing) Start(s);
		}

		void Start(AnimationState clip)
		{
			foreach (AnimationState s in states) s.playing = false;
			clip.time = clip.speed < 0f ? clip.length : 0f;
			clip.playing = true;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += deltaTime * s.speed;
				if (wrapMode == WrapMode.Loop) s.time = Mathf.Repeat(s.time, s.length);
				else if (s.time >= s.length || s.time < 0f)
				{
					s.playing = false;
					s.time = 0f;
				}
			}
		}
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		/// <summary>True from Play until Stop.</summary>
		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
			Heard(clip);
		}

		public void Stop() { playing = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Heard(clip); }

		static void Heard(AudioClip clip)
		{
			if (clip && AudioListener.volume > 0f) Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;

		/// <summary>A force over one 0.02 s physics step, kept as velocity; nothing moves the body.</summary>
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour { }
	public class CharacterController : Component { }
}
