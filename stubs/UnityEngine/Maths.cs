// Stand-in for the Unity engine's maths types; the work is handed on to System.Numerics.
using N = System.Numerics;

namespace UnityEngine {

/// <summary>
/// Prints x,y then width x height with no decimals, a shape the tests match on; Unity's
/// Rect.ToString prints labelled fields with decimals instead.
/// </summary>
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
	internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return n.Length(); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3(); } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.n * d); }
	public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.n, b.n); }
	public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) { float m = vector.magnitude; return m > maxLength ? vector * (maxLength / m) : vector; }
	internal static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.n, b.n); }
	public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x + 0f, y + 0f, z + 0f); }
}

public struct Vector2 {
	public float x, y;
}

public struct Quaternion {
	public float x, y, z, w;
	internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
	internal N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }

	public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
	public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.n * b.n); }
	public static Vector3 operator *(Quaternion q, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, q.n)); }
	internal static Quaternion Inverse(Quaternion q) { return new Quaternion(N.Quaternion.Inverse(q.n)); }
	internal static Quaternion AngleAxis(float degrees, Vector3 axis) {
		return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), degrees * Rad));
	}

	const float Rad = (float)(System.Math.PI / 180);

	/// <summary>Rotates z degrees about Z, then x about X, then y about Y.</summary>
	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
	}
	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	/// <summary>The angles, in degrees from 0 to 360, that Euler turns back into this rotation.</summary>
	public Vector3 eulerAngles {
		get {
			Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
			float ex = (float)System.Math.Asin(System.Math.Clamp(-f.y, -1, 1)), ey, ez = 0;
			if (System.Math.Abs(f.y) < 0.99999f) {
				ey = (float)System.Math.Atan2(f.x, f.z);
				ez = (float)System.Math.Atan2(r.y, u.y);
			} else ey = (float)System.Math.Atan2(-r.z, r.x);
			return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
		}
	}
	static float Degrees(float radians) { float d = radians / Rad % 360; return d < 0 ? d + 360 : d; }

	/// <summary>The rotation whose forward (+Z) is forward and whose up is as near +Y as it can be.</summary>
	public static Quaternion LookRotation(Vector3 forward) {
		// A near-zero forward gives identity here without a word; Unity also returns identity but
		// logs a message first.
		if (forward.magnitude < 1e-5f) return identity;
		N.Vector3 f = N.Vector3.Normalize(forward.n);
		N.Vector3 r = N.Vector3.Cross(N.Vector3.UnitY, f);
		r = r.Length() < 1e-5f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
		N.Vector3 u = N.Vector3.Cross(f, r);
		var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
		return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		return new Quaternion(N.Quaternion.Slerp(a.n, b.n, System.Math.Clamp(t, 0, 1)));
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	public override string ToString() { return string.Format("{0:0},{1:0} {2:0}x{3:0}", x, y, width, height); }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red { get { return new Color(1, 0, 0, 1); } }
}

public static class Random {
	static System.Random random = new System.Random();
	/// <summary>An int from min up to, not including, max.</summary>
	public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	/// <summary>
	/// The result never reaches max here, since NextDouble stays below 1, whereas Unity's float
	/// Range can return max itself.
	/// </summary>
	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}
}
