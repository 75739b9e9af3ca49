// A plain stand-in for the Unity engine, which can't be had here: the vectors and numbers that the
// game's scripts use, written from those callers. It is not Unity's code.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public void Normalize() {
			float m = (float)System.Math.Sqrt(x * x + y * y);
			x = m > 0f ? x / m : 0f;
			y = m > 0f ? y / m : 0f;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3(1f, 0f);
		public static Vector3 left => new Vector3(-1f, 0f);
		public static Vector3 up => new Vector3(0f, 1f);
		public static Vector3 down => new Vector3(0f, -1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	/// <summary>
	/// Holds the Euler angles it was made from; nothing here needs more of a rotation.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;

		public static float Atan2(float y, float x) => (float)System.Math.Atan2(y, x);
		public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float value => (float)random.NextDouble();

		/// <summary>
		/// The int form leaves out max.
		/// </summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white => new Color { r = 1f, g = 1f, b = 1f, a = 1f };
	}
}
