// Stand-in for the Unity engine: vectors, rotations, colours and rectangles.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>At most maxDistanceDelta along the line to target; target itself once within reach.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			if (distance == 0 || distance <= maxDistanceDelta)
				return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	/// <summary>Keeps its Euler angles, each in [0, 360).</summary>
	public struct Quaternion
	{
		/// <summary>
		/// Only Euler angles are stored and read back as set after wrapping, while Unity stores a
		/// quaternion and may read back a different but equivalent triple.
		/// </summary>
		Vector3 angles;

		public Vector3 eulerAngles {
			get => angles;
			set => angles = new Vector3 (Mathf.Wrap (value.x), Mathf.Wrap (value.y), Mathf.Wrap (value.z));
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
		public static float Abs (float f) => Math.Abs (f);
		/// <summary>
		/// The result lies in [-180, 180), so a difference of exactly 180 gives -180 here, where
		/// Unity gives 180.
		/// </summary>
		public static float DeltaAngle (float current, float target) => Wrap (target - current + 180) - 180;
		public static int Min (int a, int b) => Math.Min (a, b);

		/// <summary>The angle in [0, 360).</summary>
		internal static float Wrap (float angle) => (angle % 360 + 360) % 360;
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

		public static Color black => new Color (0, 0, 0, 1);

		/// <summary>
		/// Each channel is compared exactly, where Unity's Color equality allows a tiny tolerance.
		/// </summary>
		public static bool operator == (Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator != (Color x, Color y) => !(x == y);
		public override bool Equals (object other) => other is Color c && this == c;
		public override int GetHashCode () => (r, g, b, a).GetHashCode ();

		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));

		static byte Byte (float v) => (byte)MathF.Round (Math.Clamp (v, 0, 1) * 255);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Vector3 GetPoint (float distance) => origin + direction * distance;
	}
}
