// Stand-in for the Unity engine (UnityEngine): Quaternion, a rotation value type (Unity's Z-X-Y Euler order).
using System;

namespace UnityEngine {
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		/// <summary>
		/// Unity's constructor taking x, y, z and w is public; here it is internal, so outside code
		/// builds values through identity, Euler or LookRotation.
		/// </summary>
		internal Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion Euler(float x, float y, float z) {
			Quaternion qx = AxisAngle(1f, 0f, 0f, x);
			Quaternion qy = AxisAngle(0f, 1f, 0f, y);
			Quaternion qz = AxisAngle(0f, 0f, 1f, z);
			return Multiply(Multiply(qy, qx), qz);
		}

		public static Quaternion Euler(Vector3 euler) {
			return Euler(euler.x, euler.y, euler.z);
		}

		public static Quaternion LookRotation(Vector3 forward) {
			return LookRotation(forward, Vector3.up);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			Vector3 fz = forward.normalized;
			// A zero forward gives identity silently here; Unity also returns identity but logs
			// that the look rotation viewing vector is zero.
			if (fz.sqrMagnitude < 1E-10f) {
				return identity;
			}
			Vector3 fx = Vector3.Cross(upwards, fz).normalized;
			if (fx.sqrMagnitude < 1E-10f) {
				fx = Vector3.Cross(Math.Abs(fz.y) < 0.9f ? Vector3.up : Vector3.forward, fz).normalized;
			}
			Vector3 fy = Vector3.Cross(fz, fx);
			return FromBasis(fx, fy, fz);
		}

		public Vector3 eulerAngles {
			get {
				float m01 = 2f * (x * y - w * z);
				float m02 = 2f * (x * z + w * y);
				float m10 = 2f * (x * y + w * z);
				float m11 = 1f - 2f * (x * x + z * z);
				float m12 = 2f * (y * z - w * x);
				float m20 = 2f * (x * z - w * y);
				float m00 = 1f - 2f * (y * y + z * z);
				float m22 = 1f - 2f * (x * x + y * y);
				float sx = Mathf.Clamp(-m12, -1f, 1f);
				float ax = (float)Math.Asin(sx);
				float ay;
				float az;
				if (Math.Abs(sx) < 0.9999f) {
					ay = (float)Math.Atan2(m02, m22);
					az = (float)Math.Atan2(m10, m11);
				} else {
					ay = (float)Math.Atan2(-m20, m00);
					az = 0f;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		/// <summary>
		/// Unity offers this product as the public operator * between quaternions, which this stub
		/// does not define.
		/// </summary>
		internal static Quaternion Multiply(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		internal static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public override bool Equals(object other) {
			if (!(other is Quaternion)) {
				return false;
			}
			Quaternion q = (Quaternion)other;
			return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		}

		public override int GetHashCode() {
			return HashCode.Combine(x, y, z, w);
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}

		static Quaternion AxisAngle(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		static float Degrees(float radians) {
			float d = radians * Mathf.Rad2Deg;
			d %= 360f;
			if (d < 0f) {
				d += 360f;
			}
			return d;
		}

		static Quaternion FromBasis(Vector3 c0, Vector3 c1, Vector3 c2) {
			float m00 = c0.x, m10 = c0.y, m20 = c0.z;
			float m01 = c1.x, m11 = c1.y, m21 = c1.z;
			float m02 = c2.x, m12 = c2.y, m22 = c2.z;
			float trace = m00 + m11 + m22;
			Quaternion q;
			if (trace > 0f) {
				float s = (float)Math.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
			} else if (m00 > m11 && m00 > m22) {
				float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
				q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			} else if (m11 > m22) {
				float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
				q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
			} else {
				float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
				q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
			}
			return q;
		}
	}
}
