// Stand-in for the Unity engine's math types (Unity does not run here): only what the scripts and
// a host call. A Quaternion keeps just the direction it faces, all that is read of it here.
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

		public static Vector3 forward
		{
			get { return new Vector3 (0f, 0f, 1f); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 0f ? this * (1f / magnitude) : this; }
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public Vector3 forward;

		public static Quaternion identity
		{
			get { return new Quaternion { forward = Vector3.forward }; }
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Mathf
	{
		public static float Ceil (float f)
		{
			return (float)Math.Ceiling (f);
		}

		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)random.NextDouble () * (maxInclusive - minInclusive);
		}

		/// <summary>
		/// The top is excluded.
		/// </summary>
		public static int Range (int minInclusive, int maxExclusive)
		{
			return random.Next (minInclusive, maxExclusive);
		}
	}
}
