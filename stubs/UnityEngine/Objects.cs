// Stand-in for the engine's scene objects and components, which can't run outside the engine:
// only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	// A named object with its components; every object made is in the scene, in the order made.
	public class GameObject
	{
		public static readonly List<GameObject> all = new List<GameObject>();

		public string name;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(g => g.name == name);

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		public Camera camera => gameObject.GetComponent(typeof(Camera)) as Camera;
		public Collider collider => gameObject.GetComponent(typeof(Collider)) as Collider;
		public Rigidbody rigidbody => gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
	}

	public class MonoBehaviour : Component { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public enum Space { World, Self }

	public class Transform
	{
		public Vector3 position { get; set; }
		internal N.Quaternion rotation = N.Quaternion.Identity;

		// The object's +z; setting it turns the object to face that way, its up kept upward.
		public Vector3 forward
		{
			get => new Vector3(N.Vector3.Transform(N.Vector3.UnitZ, rotation));
			set => rotation = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -value.n, N.Vector3.UnitY));
		}

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);

		// Degrees, turned about z, then x, then y, as the engine's Euler angles are.
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			var e = eulerAngles * (MathF.PI / 180);
			var turn = N.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}
	}

	public class Camera : Component
	{
		// The engine's default perspective: 60 degrees, near 0.3, far 1000, depth from -1 to 1.
		public Matrix4x4 projectionMatrix = Perspective(60, 0.3f, 1000);

		// World to camera space, where the camera looks down -z.
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				N.Matrix4x4.Invert(N.Matrix4x4.CreateFromQuaternion(transform.rotation) * N.Matrix4x4.CreateTranslation(transform.position.n), out var view);
				return new Matrix4x4 { m = view * N.Matrix4x4.CreateScale(1, 1, -1) };
			}
		}

		static Matrix4x4 Perspective(float fieldOfView, float near, float far)
		{
			var p = new Matrix4x4();
			p[0] = p[5] = 1 / MathF.Tan(fieldOfView * MathF.PI / 360);
			p[10] = (far + near) / (near - far);
			p[11] = -1;
			p[14] = 2 * far * near / (near - far);
			return p;
		}
	}

	// A box of the size the host sets, round its object's position.
	public class Collider : Component
	{
		public Vector3 size;

		public Bounds bounds => new Bounds { center = transform.position, extents = size / 2 };
	}

	// Mass 1 and no gravity; the physics step applies the force and moves the object.
	public class Rigidbody : Component
	{
		internal Vector3 velocity, force;

		public void AddForce(Vector3 f) => force += f;
	}

	public class Texture2D
	{
		public string name;
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector2 position) => pixelInset.Contains(position);
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
