/*
 * Stand-in for the Unity engine (not Unity's code): the vectors, rectangles, colours and numbers
 * that the game's scripts use.
 */
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 right = new Vector3(1f, 0f, 0f);
		public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static readonly Vector2 zero = new Vector2(0f, 0f);
		public static readonly Vector2 up = new Vector2(0f, 1f);
		public static readonly Vector2 right = new Vector2(1f, 0f);

		public static Vector2 operator +(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x + b.x, a.y + b.y);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static readonly Color white = new Color(1f, 1f, 1f, 1f);
		public static readonly Color yellow = new Color(1f, 0.92f, 0.016f, 1f);
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>A number from min up to max.</summary>
		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so the result is at least min and, apart from float
			// rounding, below max; Unity's float Range can also return max itself.
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
