// A plain stand-in for the Unity engine: the value types the scripts use. Rotations keep only their
// Euler angles, which is all a flat game reads of them.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		Vector3 euler;

		public Vector3 eulerAngles { get { return euler; } }

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion q;
			q.euler = new Vector3 (Wrap (x), Wrap (y), Wrap (z));
			return q;
		}

		static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// A box on the flat game plane: Contains tests x and y only.
	/// </summary>
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Contains (Vector3 point)
		{
			return Math.Abs (point.x - center.x) <= Math.Abs (size.x) / 2 && Math.Abs (point.y - center.y) <= Math.Abs (size.y) / 2;
		}
	}
}
