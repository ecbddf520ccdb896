// Stand-in of the Unity engine (Unity 4 API): vectors, rotations, rectangles and colours, with Unity's
// conventions (Y up, forward = +Z, Euler turns about Z, then X, then Y, in degrees).
using System;
using NV = System.Numerics.Vector3;
using NQ = System.Numerics.Quaternion;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return N.Length(); } }
		/// <summary>
		/// Only an exact zero length gives zero in this stub; Unity also returns zero for any
		/// length under 1e-5, so very short vectors are normalized here where Unity would give
		/// zero.
		/// </summary>
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }

		public float this[int i] {
			// Any index other than 0 or 1 reads or writes z in this stub; Unity throws
			// IndexOutOfRangeException for an index outside 0 to 2.
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if(i == 0) x = value; else if(i == 1) y = value; else z = value; }
		}

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString () {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}

		internal NV N { get { return new NV(x, y, z); } }
		internal static Vector3 From (NV v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// The same turn order as Unity: Z, then X, then Y.
		public static Quaternion Euler (float x, float y, float z) {
			return From(NQ.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		// Degrees in 0..360; Euler(eulerAngles) gives the same rotation back.
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				double ex = Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z)), ey, ez = 0;
				if(Math.Abs(f.y) < 0.99999f){
					ey = Math.Atan2(f.x, f.z);
					ez = Math.Atan2(r.y, u.y);
				} else {
					ey = Math.Atan2(-r.z, r.x);
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians) {
			float d = (float)(radians / Mathf.Deg2Rad) % 360;
			d = d < 0 ? d + 360 : d;
			return d >= 360 ? 0 : d;
		}

		public static Quaternion Inverse (Quaternion q) { return From(NQ.Inverse(q.N)); }

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return From(NQ.Slerp(a.N, b.N, Math.Clamp(t, 0f, 1f)));
		}

		// Turns forward (+Z) onto the direction, keeping the up axis as near world up as it can.
		public static Quaternion LookRotation (Vector3 forward) {
			if(forward.magnitude == 0){
				return identity;
			}
			NV f = NV.Normalize(forward.N), r = NV.Cross(NV.UnitY, f);
			if(r.LengthSquared() < 1e-10f){
				return FromToRotation(Vector3.forward, forward);
			}
			r = NV.Normalize(r);
			NV u = NV.Cross(f, r);
			return From(NQ.Normalize(NQ.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
				r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1))));
		}

		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection) {
			NV a = NV.Normalize(fromDirection.N), b = NV.Normalize(toDirection.N);
			float d = NV.Dot(a, b);
			if(d < -0.999999f){
				NV axis = NV.Cross(NV.UnitX, a);
				if(axis.LengthSquared() < 1e-6f){
					axis = NV.Cross(NV.UnitY, a);
				}
				return From(NQ.CreateFromAxisAngle(NV.Normalize(axis), (float)Math.PI));
			}
			return From(NQ.Normalize(new NQ(NV.Cross(a, b), 1 + d)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return From(a.N * b.N); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return Vector3.From(NV.Transform(v.N, q.N)); }

		NQ N { get { return new NQ(x, y, z, w); } }
		static Quaternion From (NQ q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Atan (float f) { return (float)Math.Atan(f); }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static int RoundToInt (float f) { return (int)Math.Round(f); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	// An axis-aligned box: what a collider covers.
	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }

		public bool Intersects (Bounds other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
	}
}
