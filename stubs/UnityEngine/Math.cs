// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Matrix4x4, Mathf,
// Random, Rect): only the members the game's scripts use, with Unity's conventions (left-handed,
// y up, z forward, Euler angles applied z, then x, then y).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 f = from.normalized, t = to.normalized;
			float dot = Mathf.Clamp(Vector3.Dot(f, t), -1f, 1f);
			Vector3 axis = Vector3.Cross(f, t);
			if (axis.magnitude < 1e-5f)
			{
				if (dot > 0f) return identity;
				axis = Vector3.Cross(f, Math.Abs(f.x) < 0.9f ? new Vector3(1f, 0f, 0f) : Vector3.up);
			}
			return AngleAxis((float)(Math.Acos(dot) * 180.0 / Math.PI), axis);
		}

		/// <summary>Turns forward onto the given direction, keeping the world up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			float yaw = (float)(Math.Atan2(f.x, f.z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Asin(Mathf.Clamp(f.y, -1f, 1f)) * 180.0 / Math.PI);
			return Euler(pitch, yaw, 0f);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2f * (x * z + w * y), m22 = 1f - 2f * (x * x + y * y);
				float m12 = 2f * (y * z - w * x), m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Mathf.Clamp(-m12, -1f, 1f))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		private static float Degrees(double radians) => Mathf.Repeat((float)(radians * 180.0 / Math.PI), 360f);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	/// <summary>
	/// Holds only the translation, rotation and scale passed to TRS, unlike Unity's Matrix4x4,
	/// which stores sixteen elements. MultiplyPoint here scales, rotates and then translates, so
	/// only matrices built by TRS behave as in Unity, and a default value maps every point to the
	/// origin.
	/// </summary>
	public struct Matrix4x4
	{
		private Vector3 translation, scale;
		private Quaternion rotation;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, rotation = q, scale = s };

		public Vector3 MultiplyPoint(Vector3 p) => rotation * new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z) + translation;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center => new Vector2(x + width / 2f, y + height / 2f);

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public const float PI = (float)Math.PI;

		public static float Abs(float f) => Math.Abs(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Repeat(float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

		/// <summary>Both bounds are included.</summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}
}
