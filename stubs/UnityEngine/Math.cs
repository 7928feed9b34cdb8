// Stand-in of the Unity engine, not the engine: vectors, rotations, colours and rectangles, on System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// The comparison is exact. Unity's == counts two vectors as equal when they differ by a
        /// tiny distance.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
        public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        /// <summary>In degrees.</summary>
        public static float Angle(Vector3 from, Vector3 to) {
            // A zero vector normalizes to NaN, so the angle comes out NaN, where Unity returns 0.
            float cos = N.Vector3.Dot(N.Vector3.Normalize(from), N.Vector3.Normalize(to));
            return (float)(Math.Acos(Math.Clamp(cos, -1f, 1f)) * 180 / Math.PI);
        }
    }

    /// <summary>Euler angles are in degrees, applied Z, then X, then Y, as in Unity.</summary>
    public struct Quaternion {
        internal N.Quaternion q;
        internal Quaternion(N.Quaternion q) { this.q = q; }
        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) {
            const float rad = MathF.PI / 180;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1))); }
        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion a, Vector3 v) { return N.Vector3.Transform(v, a.q); }

        /// <summary>Forward (+z) toward the direction, with world up.</summary>
        internal static Quaternion LookRotation(N.Vector3 forward) {
            var f = N.Vector3.Normalize(forward);
            var right = N.Vector3.Cross(N.Vector3.UnitY, f);
            if (right.LengthSquared() < 1e-12f) right = N.Vector3.UnitX;
            right = N.Vector3.Normalize(right);
            var up = N.Vector3.Cross(f, right);
            var m = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
        }

        /// <summary>Each angle in [0, 360), with x within 90 degrees either side of 0, as Unity reads them.</summary>
        public Vector3 eulerAngles {
            get {
                double w = q.W, x = q.X, y = q.Y, z = q.Z;
                double sinX = Math.Clamp(-2 * (y * z - w * x), -1, 1);
                if (Math.Abs(sinX) > 0.9999999)
                    return new Vector3(Degrees(Math.Asin(sinX)), Degrees(Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z))), 0);
                return new Vector3(Degrees(Math.Asin(sinX)), Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
                    Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
            }
        }

        /// <summary>Just below 0 reads as a tiny negative angle rather than 360, as in Unity.</summary>
        static float Degrees(double radians) {
            double d = radians * 180 / Math.PI;
            return (float)(d < -0.0001 ? d + 360 : d);
        }
    }

    public static class Mathf {
        public const float Infinity = float.PositiveInfinity;
        public static float Round(float f) { return MathF.Round(f); }
    }

    /// <summary>Seeded, so that a run can be repeated.</summary>
    public static class Random {
        /// <summary>
        /// Unity seeds its generator differently on each run.
        /// </summary>
        static readonly System.Random random = new System.Random(1);
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// This never returns 1, whereas Unity's Random.value may return 1 as well as 0.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
        public override string ToString() { return $"({x}, {y}, {width}, {height})"; }
    }
}
