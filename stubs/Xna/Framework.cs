// Stand-in for XNA (Microsoft.Xna.Framework), the renderer: only the types and members that EVE and
// EVEDemo call. Nothing is drawn; the vector maths that the camera uses computes for real.
using System;

namespace Microsoft.Xna.Framework
{
    public class Game
    {
    }

    public struct BoundingBox
    {
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Forward { get { return new Vector3(0, 0, -1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator *(Vector3 v, float s) { return new Vector3(v.X * s, v.Y * s, v.Z * s); }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3 Normalize(Vector3 v)
        {
            return v * (1f / (float)Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z));
        }

        // v' = v + 2w (q x v) + 2 q x (q x v), with q the quaternion's vector part
        public static Vector3 Transform(Vector3 v, Quaternion rotation)
        {
            Vector3 q = new Vector3(rotation.X, rotation.Y, rotation.Z);
            Vector3 t = Cross(q, v) * 2f;
            return v + t * rotation.W + Cross(q, t);
        }
    }

    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            float s = (float)Math.Sin(angle / 2);
            Quaternion q;
            q.X = axis.X * s;
            q.Y = axis.Y * s;
            q.Z = axis.Z * s;
            q.W = (float)Math.Cos(angle / 2);
            return q;
        }
    }
}
