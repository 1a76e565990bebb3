// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour in one scene that Player holds and runs. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o && this == o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Player.destroying.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			Player.kept.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, and nothing else reacts to the
		/// change.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		// The active object of that name; a scene that lacks it gets a blank root as placeholder.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			// Unity returns null for a name it cannot find.
			return new GameObject(name);
		}

		// Stand-in types the scene lacks are added blank; the game's own types are the scene's to add.
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found && !c.destroyed) return found;
			}
			// Unity returns null for a missing component of any type.
			return typeof(T).Assembly == typeof(GameObject).Assembly ? (T)AddComponent(typeof(T)) : null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Player.behaviours.Add(b);
				Player.Call(b, "Awake", null);
			}
			return c;
		}

		public void SendMessage(string methodName) { Send(methodName, false, null); }

		public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

		// Reaches the method of that name, any access, on each MonoBehaviour, enabled or not.
		void Send(string methodName, bool hasValue, object value)
		{
			// A message that no behaviour receives passes silently here, where Unity's SendMessage
			// logs an error by default.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour b && !b.destroyed) Player.Call(b, methodName, hasValue ? new[] { value } : null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Pending(this, methodName, Time.time + time)); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation;

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Vector3 position
		{
			// Parent scale and rotation are ignored here, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			// Setting the parent keeps localPosition, so the world position moves, whereas Unity's
			// parent setter keeps the world position.
			set
			{
				if (parentTransform is object) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is object) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		// Blank children stand in for those the scene does not hold.
		public Transform GetChild(int index)
		{
			while (children.Count <= index) new GameObject("Child" + children.Count).transform.parent = this;
			return children[index];
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
