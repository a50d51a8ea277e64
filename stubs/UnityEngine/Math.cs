// A plain stand-in for the Unity engine, written for this project: not Unity's code.
// Vectors, colours, bounds and the math the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }

		public void Normalize() {
			float length = magnitude;
			this = length > 1e-5f ? this * (1 / length) : new Vector2(0, 0);
		}

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	/// <summary>
	/// Unity's Vector3 has an == operator that counts vectors less than about 1e-5 apart as equal.
	/// This stub defines no == at all, so two Vector3 values can only be compared field by field,
	/// exactly, through the struct's default Equals.
	/// </summary>
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0) {
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return MathF.Sqrt(sqrMagnitude); } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public static Vector3 operator *(float d, Vector3 v) { return v * d; }
		public static Vector3 operator /(Vector3 v, float d) { return new Vector3(v.x / d, v.y / d, v.z / d); }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	// An axis-aligned box; its edges count as inside.
	public struct Bounds {
		public Vector3 min { get; set; }
		public Vector3 max { get; set; }

		public Vector3 center { get { return (min + max) * 0.5f; } }

		public bool Contains(Vector3 point) {
			return min.x <= point.x && point.x <= max.x && min.y <= point.y && point.y <= max.y
				&& min.z <= point.z && point.z <= max.z;
		}

		public bool Intersects(Bounds other) {
			return min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y
				&& min.z <= other.max.z && other.min.z <= max.z;
		}
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Floor(float f) { return MathF.Floor(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Sin(float f) { return MathF.Sin(f); }

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float SmoothStep(float from, float to, float t) {
			t = Clamp(t, 0, 1);
			t = t * t * (3 - 2 * t);
			return from + (to - from) * t;
		}

		// 2-D gradient noise in 0..1: a random unit gradient at each whole point, blended by a smooth fade
		public static float PerlinNoise(float x, float y) {
			int ix = (int)Floor(x);
			int iy = (int)Floor(y);
			float fx = x - ix;
			float fy = y - iy;
			float u = Fade(fx);
			float bottom = Lerp(Gradient(ix, iy, fx, fy), Gradient(ix + 1, iy, fx - 1, fy), u);
			float top = Lerp(Gradient(ix, iy + 1, fx, fy - 1), Gradient(ix + 1, iy + 1, fx - 1, fy - 1), u);
			// the noise lies within +-sqrt(1/2)
			return Clamp(0.5f + 0.7071f * Lerp(bottom, top, Fade(fy)), 0, 1);
		}

		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

		static float Gradient(int ix, int iy, float dx, float dy) {
			uint hash = (uint)(ix * 73856093 ^ iy * 19349663);
			hash = (hash ^ (hash >> 15)) * 2246822519u;
			hash ^= hash >> 13;
			float angle = hash * (2 * MathF.PI / 4294967296f);
			return MathF.Cos(angle) * dx + MathF.Sin(angle) * dy;
		}
	}
}
