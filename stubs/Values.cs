// Stand-in for the Unity engine, not the engine: the value types the game's scripts use, in
// Unity's left-handed axes (x right, y up, z forward; angles in degrees).
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity's normalized returns the zero
		/// vector for tiny lengths.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Indices other than 0 and 1 give z here, whereas Unity throws IndexOutOfRangeException
		/// for any index outside 0 to 2.
		/// </summary>
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public override string ToString(){ return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z){ return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z); }

		static Quaternion Axis(float ax, float ay, float az, float degrees){
			var half = degrees * System.Math.PI / 360;
			var s = (float)System.Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(half));
		}

		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		/// <summary>Faces forward, with y up.</summary>
		public static Quaternion LookRotation(Vector3 forward){
			var f = forward.normalized;
			return Euler((float)(-System.Math.Asin(f.y) * 180 / System.Math.PI), (float)(System.Math.Atan2(f.x, f.z) * 180 / System.Math.PI), 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point){ return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Touch {
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	public static class Mathf {
		public static float Floor(float f){ return (float)System.Math.Floor(f); }
	}

	public static class Random {
		/// <summary>
		/// Range hands its bounds to System.Random.Next, which throws when min exceeds max, unlike
		/// Unity's Random.Range.
		/// </summary>
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute {
	}
}
