// Stand-in for Unity's math types and Random: only the members that the game's scripts and the
// tests use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public static readonly Vector3 forward = new Vector3 (0f, 0f, 1f);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3 (a.x * d, a.y * d, a.z * d);
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt (x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get { return this * (1f / magnitude); }
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static readonly Quaternion identity = new Quaternion { w = 1f };

        /// <summary>
        /// The rotation that turns forward (0,0,1) to the direction, with up as near to y as it goes:
        /// a yaw about y after a pitch about x.
        /// </summary>
        public static Quaternion LookRotation(Vector3 direction)
        {
            Vector3 f = direction.normalized;
            double yaw = Math.Atan2 (f.x, f.z) / 2, pitch = -Math.Asin (f.y) / 2;
            return new Quaternion {
                x = (float)(Math.Cos (yaw) * Math.Sin (pitch)),
                y = (float)(Math.Sin (yaw) * Math.Cos (pitch)),
                z = (float)(-Math.Sin (yaw) * Math.Sin (pitch)),
                w = (float)(Math.Cos (yaw) * Math.Cos (pitch))
            };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3 (q.x, q.y, q.z);
            Vector3 t = Cross (u, v) * 2f;
            return v + t * q.w + Cross (u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color32
    {
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random ();

        /// <summary>
        /// An integer from min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next (min, max);
        }
    }
}
