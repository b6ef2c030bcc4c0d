// Stand-in for the engine's math types, which can't be had outside the engine: only the members
// that the game's scripts and the host call. Matrices are column-vector matrices as in the engine.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 n => new N.Vector3(x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public void Normalize() => this = this / MathF.Sqrt(Dot(this, this));
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal N.Vector4 n => new N.Vector4(x, y, z, w);

		public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);

		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);

		public static float Dot(Vector4 a, Vector4 b) => N.Vector4.Dot(a.n, b.n);
	}

	// Element [row + 4 * column]. System.Numerics keeps the transpose (row vectors), so its
	// [i / 4, i % 4] is the engine's [i].
	public struct Matrix4x4
	{
		internal N.Matrix4x4 m;

		public float this[int index]
		{
			get => m[index / 4, index % 4];
			set => m[index / 4, index % 4] = value;
		}

		public Matrix4x4 inverse
		{
			get { N.Matrix4x4.Invert(m, out var r); return new Matrix4x4 { m = r }; }
		}

		public static Vector4 operator *(Matrix4x4 a, Vector4 v)
		{
			var r = N.Vector4.Transform(v.n, a.m);
			return new Vector4(r.X, r.Y, r.Z, r.W);
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			var r = N.Vector4.Transform(new N.Vector4(p.n, 1), m);
			return new Vector3(r.X / r.W, r.Y / r.W, r.Z / r.W);
		}

		public Vector3 MultiplyVector(Vector3 v) => new Vector3(N.Vector3.TransformNormal(v.n, m));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Bounds
	{
		public Vector3 center, extents;
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;

		public static float Abs(float f) => MathF.Abs(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		// As in the engine, 0 counts as positive.
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random
	{
		// The upper end is excluded, as for the engine's int Range.
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}
}
