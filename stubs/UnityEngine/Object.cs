// Stand-in for the engine (UnityEngine): objects, game objects and components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }

		/// <summary>
		/// Only tests for a null reference, unlike Unity, where a destroyed object also converts to
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;

		/// <summary>Clones a GameObject (or a component's object) with its children and components; fields are copied shallowly.</summary>
		public static Object Instantiate(Object original)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var clone = Clone(src);
			clone.name = src.name + "(Clone)";
			if (PlayerLoop.loaded && clone.activeInHierarchy) PlayerLoop.WakeTree(clone);
			return original is GameObject ? clone : clone.comps[src.comps.IndexOf((Component)original)];
		}

		static GameObject Clone(GameObject src)
		{
			var g = new GameObject(src.name) { tag = src.tag };
			g.activeSelf = src.activeSelf;
			Transform s = src.transform, t = g.transform;
			t.localPosition = s.localPosition; t.localScale = s.localScale; t.localEulerAngles = s.localEulerAngles;
			foreach (var c in src.comps)
			{
				if (c is Transform) continue;
				// Fields are copied as they stand, so references into the source tree still point
				// at the originals, unlike Unity, which remaps them to the copies.
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				g.Attach(n);
			}
			foreach (var child in s.children.ToArray()) Clone(child.gameObject).transform.Reparent(t);
			return g;
		}

		/// <summary>First component of type T on an active object, in object creation order.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var go in PlayerLoop.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.comps)
						if (c is T t) return t;
			return null;
		}
	}

	public enum PrimitiveType { Sphere, Cube }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			PlayerLoop.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			PlayerLoop.comps.Add(c);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Only Awake runs on activation, whereas Unity also calls OnEnable here and OnDisable
			// on deactivation.
			if (!was && activeInHierarchy && PlayerLoop.loaded) PlayerLoop.WakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (PlayerLoop.loaded && activeInHierarchy) PlayerLoop.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in comps)
				if (c is T t) return t;
			return default;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in comps)
				if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public static GameObject Find(string name) =>
			PlayerLoop.objects.Find(o => o.activeInHierarchy && o.name == name);

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString());
			g.AddComponent<MeshFilter>();
			g.AddComponent<MeshRenderer>();
			g.AddComponent<BoxCollider>();
			return g;
		}

		/// <summary>Calls the named method (0 or 1 parameter) on each MonoBehaviour of the object; objects without it are ignored.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in comps.ToArray())
				if (c is MonoBehaviour m) PlayerLoop.Call(m, methodName, value, true);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the first step now; yield null waits a frame, WaitForSeconds until Time.time reaches start + seconds.</summary>
		public void StartCoroutine(System.Collections.IEnumerator routine) => PlayerLoop.Start(this, routine);
		public void StopAllCoroutines() => PlayerLoop.Stop(this);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		Vector3 worldScale => _parent == null ? localScale : Mul(_parent.worldScale, localScale);
		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public Vector3 position
		{
			// Parent rotation is ignored, unlike Unity, where world position also turns with the
			// parent's rotation.
			get => _parent == null ? localPosition : _parent.position + Mul(_parent.worldScale, localPosition);
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 d = value - _parent.position, s = _parent.worldScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Vector3 forward
		{
			get
			{
				float r = localEulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(Mathf.Sin(r), 0f, Mathf.Cos(r));
			}
		}

		public Transform parent { get => _parent; set => SetParent(value); }

		public void SetParent(Transform p)
		{
			bool was = gameObject.activeInHierarchy;
			Reparent(p);
			if (!was && gameObject.activeInHierarchy && PlayerLoop.loaded) PlayerLoop.WakeTree(gameObject);
		}

		internal void Reparent(Transform p)
		{
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.Find(c => c.name == name);
	}
}
