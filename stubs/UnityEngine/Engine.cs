// Stand-in for the engine's services and its frame loop, which can't run outside the engine: time,
// input, GUI labels, the log, level loading, box physics and the loop that calls the scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// A frame is 0.02 s; fixed steps are 0.02 s, one a frame while timeScale is above 0.
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
		public static float fixedDeltaTime => 0.02f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, P, R, S, Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets each frame's keys, touches and tilt.
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<KeyCode> lastKeys = keys;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static int touchCount => touches.Length;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);

		internal static void EndFrame() => lastKeys = keys;
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		// The labels drawn in the last frame.
		public static readonly List<string> labels = new List<string>();

		public static void Label(string text, params GUILayoutOption[] options) => labels.Add(text);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EndlessRunner");

		// The level asked for last in this frame, which the host loads after it.
		public static string levelToLoad { get; internal set; }
		public static bool quitRequested;

		public static string persistentDataPath
		{
			get => Directory.CreateDirectory(dataPath).FullName;
			set => dataPath = value;
		}

		public static void LoadLevel(string name) => levelToLoad = name;

		public static void Quit() => quitRequested = true;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Boxes => GameObject.all.Select(g => g.GetComponent(typeof(Collider)) as Collider).Where(c => c != null).ToList();

		// True when the ray enters a box within distance; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => Boxes.Exists(c =>
		{
			var b = c.bounds;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			return Slab(origin.x, direction.x, b.center.x, b.extents.x, ref near, ref far)
				&& Slab(origin.y, direction.y, b.center.y, b.extents.y, ref near, ref far)
				&& Slab(origin.z, direction.z, b.center.z, b.extents.z, ref near, ref far)
				&& near > 0 && near <= far && near <= distance;
		});

		static bool Slab(float origin, float direction, float center, float extent, ref float near, ref float far)
		{
			if (direction == 0)
				return Math.Abs(origin - center) < extent;
			float t1 = (center - extent - origin) / direction, t2 = (center + extent - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}

		// Moves each Rigidbody by its velocity, then sends OnCollisionEnter to both objects of each
		// pair of boxes, one of them a Rigidbody's, that has just begun to overlap.
		internal static void Step()
		{
			foreach (var r in GameObject.all.Select(g => g.GetComponent(typeof(Rigidbody)) as Rigidbody).Where(r => r != null))
			{
				r.velocity += r.force * Time.fixedDeltaTime;
				r.force = Vector3.zero;
				r.transform.position += r.velocity * Time.fixedDeltaTime;
			}
			var boxes = Boxes;
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (a.rigidbody == null && b.rigidbody == null)
						continue;
					if (!Overlap(a.bounds, b.bounds))
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
						FrameRunner.Send(a.gameObject.components.Concat(b.gameObject.components), "OnCollisionEnter");
				}
		}

		static bool Overlap(Bounds a, Bounds b) =>
			Math.Abs(a.center.x - b.center.x) < a.extents.x + b.extents.x
			&& Math.Abs(a.center.y - b.center.y) < a.extents.y + b.extents.y
			&& Math.Abs(a.center.z - b.center.z) < a.extents.z + b.extents.z;
	}

	// The engine's player loop, for the host: one frame of every object's scripts.
	public static class FrameRunner
	{
		static readonly HashSet<Component> started = new HashSet<Component>();
		static int frames;

		public static void Frame()
		{
			Time.realtimeSinceStartup = ++frames * 0.02f;
			Application.levelToLoad = null;
			GUILayout.labels.Clear();
			var all = GameObject.all.SelectMany(g => g.components).ToList();
			Send(all.Where(started.Add), "Start");
			if (Time.timeScale > 0)
			{
				Send(all, "FixedUpdate");
				Physics.Step();
			}
			Send(all, "Update");
			Send(all, "LateUpdate");
			Send(all.Where(c => c.camera != null), "OnPreCull");
			Send(all, "OnGUI");
			Input.EndFrame();
		}

		// Drops every object, as when a scene is unloaded; static fields stay.
		public static void Unload()
		{
			GameObject.all.Clear();
			started.Clear();
			Physics.touching.Clear();
		}

		// Calls the method of that name on each component, public or not, as the engine does.
		internal static void Send(IEnumerable<Component> components, string method)
		{
			foreach (var c in components.ToList())
				c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
					?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
