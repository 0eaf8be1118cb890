// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: objects, components,
// the hierarchy and messages, with the members that src/ and host/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { if (Alive(o)) Engine.toDestroy.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}

		/// <summary>
		/// The cast means only a GameObject can be passed here; a component throws, whereas Unity
		/// would clone that component's object. The copy takes the original's local position and
		/// rotation as its world ones, has no parent and no children, and its scripts get no Awake.
		/// Unity instead keeps the world placement, copies the children and wakes the new scripts.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This only sets the flag and calls no OnEnable or OnDisable, which Unity would call.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}

		/// <summary>Awake runs at once, or after the scene's builder while a scene is being built.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			if (c is MonoBehaviour mb)
			{
				if (Engine.building) Engine.toWake.Add(mb);
				else Engine.Call(mb, "Awake");
			}
			return c;
		}

		public T GetComponent<T>() { return components.Where(Alive).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(Alive).OfType<T>().ToArray(); }

		/// <summary>This object first, then its active children.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Active objects only.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => Alive(g) && g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => Alive(g) && g.tag == tag && g.activeInHierarchy); }

		/// <summary>Calls the method, private ones too, on each script of this object; false when none has it.</summary>
		public bool SendMessage(string methodName, object value = null)
		{
			// When no script has the method, this gives false and logs nothing; Unity's
			// SendMessage returns nothing and by default logs an error.
			bool received = false;
			foreach (MonoBehaviour mb in components.Where(Alive).OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(mb, methodName, value);
			return received;
		}

		internal GameObject Clone()
		{
			var copy = new GameObject(name + "(Clone)") { tag = tag };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(Alive).Where(c => !(c is Transform)))
				copy.Attach(c.Copy());
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		/// <summary>Calls the method by name after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>The parent's position plus localPosition.</summary>
		public Vector3 position
		{
			// The parent's rotation is ignored and there is no scale, so a child's offset does not
			// turn with its parent as it does in Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
