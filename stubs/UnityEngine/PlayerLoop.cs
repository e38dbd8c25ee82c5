// Stand-in for the engine (UnityEngine): the player loop, the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the engine does around the scripts: Awake, then Start/Update/LateUpdate and coroutines each frame.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		internal static bool loaded;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static int frame;

		/// <summary>Every object in creation order, inactive ones too.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;
		static bool inFrame;

		class Routine { public MonoBehaviour owner; public IEnumerator e; public int frame; public float until; }

		/// <summary>Awake on every component of the active objects, in the order they were added; later ones are awoken at once.</summary>
		public static void Awake()
		{
			loaded = true;
			foreach (var c in comps.ToArray())
				if (c.go.activeInHierarchy) Wake(c);
		}

		/// <summary>One frame: Start (for every script live as the frame begins), Update, LateUpdate, coroutines, then input edges cleared and Time.time += 1/30.</summary>
		public static void Frame()
		{
			if (!loaded) Awake();
			inFrame = true;
			var snap = comps.ToArray();
			foreach (var c in Array.FindAll(snap, c => Live(c) && !c.started)) { c.started = true; Call(c, "Start"); }
			foreach (var c in snap)
				if (Live(c) && c.started) Call(c, "Update");
			foreach (var c in snap)
				if (Live(c) && c.started) Call(c, "LateUpdate");
			foreach (var r in routines.ToArray())
			{
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.until < 0f ? r.frame < frame : Time.time >= r.until - 1e-4f)
				{
					if (!Step(r)) routines.Remove(r);
				}
			}
			Input.EndFrame();
			inFrame = false;
			frame++;
			Time.time = frame / 30f;
		}

		/// <summary>SendMessage to every active object, as a gesture library does.</summary>
		public static void Broadcast(string method, object arg)
		{
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy) go.SendMessage(method, arg);
		}

		static bool Live(Component c) => c is MonoBehaviour m && m.enabled && c.go.activeInHierarchy;

		internal static void Wake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void WakeTree(GameObject go)
		{
			foreach (var c in go.comps.ToArray()) Wake(c);
			foreach (var t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) WakeTree(t.gameObject);
		}

		/// <summary>Invokes the named method (private or public, base types too) if the object has it; exceptions are logged.</summary>
		internal static void Call(Component c, string name, object arg = null, bool oneArg = false)
		{
			var key = (c.GetType(), name, oneArg);
			if (!methods.TryGetValue(key, out var mi))
			{
				for (var t = c.GetType(); mi == null && t != null; t = t.BaseType)
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= (oneArg ? 1 : 0)) { mi = m; break; }
				methods[key] = mi;
			}
			if (mi == null) return;
			try { mi.Invoke(c, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.ToString()); }
			catch (Exception e) { Debug.Log(e.ToString()); }
		}

		internal static void Start(MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner, e = e };
			if (Step(r)) routines.Add(r);
		}

		internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		static bool Step(Routine r)
		{
			try { if (!r.e.MoveNext()) return false; }
			catch (Exception e) { Debug.Log(e.ToString()); return false; }
			r.frame = inFrame ? frame : frame - 1;
			r.until = r.e.Current is WaitForSeconds w ? Time.time + w.seconds : -1f;
			return true;
		}
	}
}
