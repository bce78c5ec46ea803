// Stand-in for UnityEngine's value types and maths: vectors, the identity rotation, colour, Rect, Mathf, Random and KeyCode.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 right = new Vector3(1, 0, 0), left = new Vector3(-1, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static readonly Quaternion identity;
	}

	public struct Color {
		public float a;
	}

	public struct Rect {
		/// <summary>
		/// Keeps none of its arguments, unlike Unity's Rect, which stores position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	}

	public static class Mathf {
		public static float Sqrt(float f) {
			return (float)System.Math.Sqrt(f);
		}

		public static float Pow(float f, float p) {
			return (float)System.Math.Pow(f, p);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public enum KeyCode {
		Escape = 27
	}
}
