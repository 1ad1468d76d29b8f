// Stands in for Unity's Quaternion.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Degrees; as in Unity the rotation turns about Z first, then X, then Y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, new Vector3(0f, 1f, 0f)) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, new Vector3(0f, 0f, 1f));
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        // Each angle in degrees, 0 to 360, in the order Euler takes them.
        public Vector3 eulerAngles
        {
            get
            {
                // Entries of the rotation matrix R = Ry * Rx * Rz, in double for precision.
                double qx = x, qy = y, qz = z, qw = w;
                double m02 = 2 * (qx * qz + qw * qy), m12 = 2 * (qy * qz - qw * qx), m22 = 1 - 2 * (qx * qx + qy * qy);
                double m10 = 2 * (qx * qy + qw * qz), m11 = 1 - 2 * (qx * qx + qz * qz);
                double m00 = 1 - 2 * (qy * qy + qz * qz), m20 = 2 * (qx * qz - qw * qy);
                double cosX = Math.Sqrt(m10 * m10 + m11 * m11);
                double ax = Math.Atan2(-m12, cosX), ay, az;
                if (cosX > 5e-4)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                {
                    // Gimbal lock: only y + z or y - z is defined, so z is taken as 0.
                    ay = Math.Atan2(-m20, m00);
                    az = 0;
                }
                return new Vector3(Positive(ax), Positive(ay), Positive(az));
            }
            set { this = Euler(value); }
        }

        static float Positive(double radians)
        {
            float degrees = (float)(radians * (180 / Math.PI)) % 360f;
            if (degrees < 0f) degrees += 360f;
            // A tiny negative angle rounds up to 360 above, and -0 should read as 0.
            return degrees >= 360f || degrees == 0f ? 0f : degrees;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            if (n == Vector3.zero) return identity;
            double half = angle * Mathf.Deg2Rad * 0.5;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // The shortest rotation turning from's direction to to's. For opposite directions it turns
        // half a circle about an axis chosen as Unity does.
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 f = from.normalized, t = to.normalized;
            float dot = Vector3.Dot(f, t);
            if (dot < -1f + 1e-6f)
            {
                float ax = Math.Abs(f.x), ay = Math.Abs(f.y), az = Math.Abs(f.z);
                Vector3 least = ax < ay ? (ax < az ? new Vector3(1f, 0f, 0f) : new Vector3(0f, 0f, 1f))
                                        : (ay < az ? new Vector3(0f, 1f, 0f) : new Vector3(0f, 0f, 1f));
                return AngleAxis(180f, Vector3.Cross(least, f));
            }
            Vector3 c = Vector3.Cross(f, t);
            return Normalize(new Quaternion(c.x, c.y, c.z, 1f + dot));
        }

        static Quaternion Normalize(Quaternion q)
        {
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return n > 0f ? new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n) : q;
        }

        public static Quaternion operator *(Quaternion l, Quaternion r)
        {
            return new Quaternion(
                l.w * r.x + l.x * r.w + l.y * r.z - l.z * r.y,
                l.w * r.y + l.y * r.w + l.z * r.x - l.x * r.z,
                l.w * r.z + l.z * r.w + l.x * r.y - l.y * r.x,
                l.w * r.w - l.x * r.x - l.y * r.y - l.z * r.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        // Like Unity, rotations this close count as equal (q and -q do not).
        public static bool operator ==(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w > 1f - 1e-6f;
        }

        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        public override bool Equals(object other)
        {
            if (!(other is Quaternion)) return false;
            Quaternion q = (Quaternion)other;
            return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
        }

        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
