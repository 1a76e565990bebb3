// Host side of the engine stand-in: holds the one scene and runs its frames (Start, Update, due
// Invokes, coroutines, then destroys and a requested level load), and lets a host or a test tap
// buttons, hold keys and read what was logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float Step = 0.02f;
		public static readonly List<string> Log = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static object levelRequest;
		internal static int frame;

		internal sealed class Pending
		{
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly float due;

			internal Pending(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
		}

		sealed class Routine
		{
			internal MonoBehaviour owner;
			internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal float until;
			internal int frame;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Runs(b) && !b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Runs(b) && b.started) Call(b, "Update", null);
			}
			foreach (Pending p in invokes.ToArray())
			{
				if (p.due > Time.time + 0.0001f) continue;
				invokes.Remove(p);
				if (!p.owner.destroyed) Call(p.owner, p.method, null);
			}
			foreach (Routine r in routines.ToArray())
			{
				// A routine ends only when its behaviour is destroyed, so deactivating the object
				// leaves it running here, whereas Unity stops a GameObject's coroutines when that
				// object is deactivated.
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame != frame && r.until <= Time.time + 0.0001f && !Advance(r)) routines.Remove(r);
			}
			while (destroying.Count > 0)
			{
				Object o = destroying[0];
				destroying.RemoveAt(0);
				Remove(o);
			}
			behaviours.RemoveAll(b => b.destroyed);
			if (levelRequest != null)
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (go.transform.parent == null && !kept.Contains(go)) Remove(go);
				}
				// A load by name leaves loadedLevel at -1, and a load by index names the level by
				// its number, where Unity reports the scene's real build index and name.
				Application.loadedLevel = levelRequest is int index ? index : -1;
				Application.loadedLevelName = levelRequest.ToString();
				levelRequest = null;
			}
		}

		// Empties the scene, the clock, the keys, the pointer, PlayerPrefs and the level for a new run.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			behaviours.Clear();
			destroying.Clear();
			invokes.Clear();
			routines.Clear();
			kept.Clear();
			keys.Clear();
			Log.Clear();
			PlayerPrefs.values.Clear();
			InvDatabase.list.Clear();
			UIItemSlot.draggedItem = null;
			Input.mousePosition = new Vector3(0f, 0f, 0f);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Random.source = new System.Random(0);
			levelRequest = null;
			frame = 0;
		}

		// A tap: an active object whose tk2dButton is enabled sends the button's message to its target.
		public static bool Tap(GameObject go)
		{
			foreach (Component c in go.components)
			{
				if (c is tk2dButton button && !c.destroyed && button.enabled && go.activeInHierarchy && button.targetObject != null)
				{
					button.targetObject.SendMessage(button.messageName);
					return true;
				}
			}
			return false;
		}

		public static void Hold(KeyCode key) { keys.Add(key); }

		public static void Release(KeyCode key) { keys.Remove(key); }

		internal static void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			if (Advance(r)) routines.Add(r);
		}

		// Runs the routine to its next wait; false once it has ended.
		static bool Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext())
				{
					r.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.frame = frame;
				// Only WaitForSeconds delays the resume, and any other yielded value, a web
				// request included, resumes on the next frame; this matches Unity's wait on a
				// request only because requests here are finished when they are made.
				r.until = top.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
				return true;
			}
			return false;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Calls the named method, any access, if the behaviour has one; an IEnumerator starts as a coroutine.
		internal static void Call(MonoBehaviour b, string name, object[] args)
		{
			for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name != name || count > 1 || (count == 1 && args == null)) continue;
					object result = m.Invoke(b, count == 0 ? null : args);
					if (result is IEnumerator routine) StartCoroutine(b, routine);
					return;
				}
			}
		}

		internal static void Remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
				kept.Remove(go);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}
	}
}
