// Stand-in for the Unity engine's maths and colour types, written for this project (not Unity's
// code): only the members the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down
		{
			get { return new Vector3(0, -1, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		// t is clamped to 0..1, as in Unity.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01(t);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	// Kept as Euler angles in degrees; a vector is turned about z, then x, then y, as Unity does.
	public struct Quaternion
	{
		/// <summary>
		/// A default value here is the identity rotation, with all angles zero; Unity's default
		/// Quaternion has all four components zero.
		/// </summary>
		private Vector3 angles;

		/// <summary>
		/// Returns the angles given to Euler, each wrapped to 0..360. Unity works them out from the
		/// rotation instead, so Euler(100, 0, 0) comes back there as (80, 180, 180).
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { angles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			float rad = MathF.PI / 180f;
			float cz = MathF.Cos(rotation.angles.z * rad), sz = MathF.Sin(rotation.angles.z * rad);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			float cx = MathF.Cos(rotation.angles.x * rad), sx = MathF.Sin(rotation.angles.x * rad);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			float cy = MathF.Cos(rotation.angles.y * rad), sy = MathF.Sin(rotation.angles.y * rad);
			return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
		}

		private static float Wrap(float degrees)
		{
			degrees %= 360f;
			return degrees < 0 ? degrees + 360f : degrees;
		}
	}

	public struct Rect
	{
		public Vector2 position, size;

		public Rect(Vector2 position, Vector2 size)
		{
			this.position = position;
			this.size = size;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Sqrt(float f)
		{
			return MathF.Sqrt(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static int FloorToInt(float f)
		{
			return (int)MathF.Floor(f);
		}

		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		// t is clamped to 0..1, as in Unity.
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (random.Next(0, (1 << 24) + 1) / (float)(1 << 24));
		}
	}
}
