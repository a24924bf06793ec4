// Stand-in for the Unity engine's value types (Vector2, Vector3, Color, Rect, Mathf): only the members the game
// and the other stand-ins call, doing the same arithmetic as the engine's own.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public float SqrMagnitude() { return x * x + y * y; }

		public void Normalize()
		{
			float m = magnitude;
			if (m > 1E-05f) { x /= m; y /= m; } else { x = 0f; y = 0f; }
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; this.a = 1f; }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

		/// <summary>
		/// t is not clamped here, while Unity's Color.Lerp clamps it to 0..1, so in this stub a t
		/// of 1.5 overshoots b.
		/// </summary>
		public static Color Lerp(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// The comparison is exact, unlike Unity, whose Color equality allows a tiny difference.
		/// </summary>
		public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		/// <summary>
		/// A negative width or height counts as reaching the other way; Unity's one-argument
		/// Contains does not allow that.
		/// </summary>
		public bool Contains(Vector2 point)
		{
			float xMin = Math.Min(x, x + width), xMax = Math.Max(x, x + width);
			float yMin = Math.Min(y, y + height), yMax = Math.Max(y, y + height);
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = 0.0174532924F;
		public const float Rad2Deg = 57.29578F;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
	}
}
