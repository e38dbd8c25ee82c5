// Stand-in for the engine (UnityEngine): time, screen, log, input, meshes, colliders and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen { public static int width = 1024, height = 768; }

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 1/30 s, unlike Unity, where deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 30f;
	}

	public static class Debug
	{
		/// <summary>Where Debug.Log goes; the host may route it.</summary>
		public static Action<string> LogHandler = Console.WriteLine;
		public static void Log(object message) => LogHandler?.Invoke(message?.ToString() ?? "Null");
	}

	/// <summary>
	/// Always false here, whereas Unity returns true while running inside the editor.
	/// </summary>
	public static class Application { public static bool isEditor => false; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, LeftControl, RightControl }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool touchSupported => false;
		public static Touch[] touches => Array.Empty<Touch>();
		public static int touchCount => 0;
		public static bool GetMouseButton(int button) => held.Contains(button);
		public static bool GetMouseButtonDown(int button) => down.Contains(button);
		public static bool GetMouseButtonUp(int button) => up.Contains(button);
		public static bool GetKey(KeyCode key) => keys.Contains(key);

		/// <summary>Host: presses or releases a mouse button; the Down/Up edge shows during the next frame only.</summary>
		public static void SetMouseButton(int button, bool isDown)
		{
			if (isDown ? held.Add(button) : held.Remove(button)) (isDown ? down : up).Add(button);
		}

		/// <summary>Host: holds or releases a key.</summary>
		public static void SetKey(KeyCode key, bool isDown)
		{
			if (isDown) keys.Add(key); else keys.Remove(key);
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		/// <summary>
		/// Empty in this stub, while Unity computes normals and bounds from the vertices.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class Material : Object { public Color color = Color.white; }

	public class MeshFilter : Component
	{
		Mesh _mesh;
		public Mesh mesh { get => _mesh ??= new Mesh(); set => _mesh = value; }
	}

	public class MeshRenderer : Component
	{
		Material _material;
		public Material material { get => _material ??= new Material(); set => _material = value; }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public struct RaycastHit { public Vector3 point; }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
