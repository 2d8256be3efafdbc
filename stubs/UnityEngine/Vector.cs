// Stand-in for the engine's Vector2, Vector3 and Quaternion (a Quaternion here only holds Euler angles).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Normalize(Vector3 v) => v.magnitude > 1e-5f ? v / v.magnitude : zero;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        /// <summary>Turns the direction of a toward b's through the angle between them, and blends the lengths.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Vector3 from = Normalize(a), to = Normalize(b);
            float dot = Math.Clamp(Dot(from, to), -1, 1);
            Vector3 side = Normalize(to - from * dot);
            if (from.magnitude == 0 || to.magnitude == 0 || side.magnitude == 0) return Lerp(a, b, t);
            double angle = Math.Acos(dot) * t;
            float length = a.magnitude + (b.magnitude - a.magnitude) * t;
            return (from * (float)Math.Cos(angle) + side * (float)Math.Sin(angle)) * length;
        }
    }

    public struct Quaternion
    {
        Vector3 euler;

        /// <summary>Each angle kept in 0..360.</summary>
        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(Vector3 angles) => new Quaternion { euler = new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)) };

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }
}
