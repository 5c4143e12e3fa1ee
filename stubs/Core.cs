// Stand-in for the PlayStation Mobile runtime (the real one ships with the device/host; no registry serves it).
using System;

namespace Sce.PlayStation.Core
{
    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public float Length() { return MathF.Sqrt(X * X + Y * Y); }
        public static float Length(Vector2 v) { return v.Length(); }

        // Returns a normalised copy; the receiver is unchanged. A zero vector stays zero.
        public Vector2 Normalize()
        {
            float len = Length();
            return len > 0f ? new Vector2(X / len, Y / len) : this;
        }

        public Vector2 Multiply(float s) { return new Vector2(X * s, Y * s); }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator *(Vector2 v, float s) { return new Vector2(v.X * s, v.Y * s); }

        public override string ToString() { return "(" + X + "," + Y + ")"; }
    }

    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        internal static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        internal static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
        internal Vector3 Normalized()
        {
            float len = MathF.Sqrt(Dot(this, this));
            return len > 0f ? new Vector3(X / len, Y / len, Z / len) : this;
        }
    }

    public struct Vector4
    {
        public float X, Y, Z, W;

        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }

    // 4x4 matrix, column-vector convention (p' = M * p), as in OpenGL. Mrc = row r, column c.
    public struct Matrix4
    {
        /// <summary>
        /// These fields are internal, so code outside this assembly cannot read them. The PSM
        /// Matrix4 exposes M11 to M44 as public fields.
        /// </summary>
        internal float M11, M12, M13, M14;
        internal float M21, M22, M23, M24;
        internal float M31, M32, M33, M34;
        internal float M41, M42, M43, M44;

        public static Matrix4 Identity
        {
            get { Matrix4 m = new Matrix4(); m.M11 = m.M22 = m.M33 = m.M44 = 1f; return m; }
        }

        public static Matrix4 operator *(Matrix4 a, Matrix4 b)
        {
            float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return FromArray(r);
        }

        // Transforms the point (X, Y, 0, 1) and returns its X, Y.
        public Vector2 TransformPoint(Vector2 p)
        {
            return new Vector2(M11 * p.X + M12 * p.Y + M14, M21 * p.X + M22 * p.Y + M24);
        }

        // OpenGL glOrtho.
        public static Matrix4 Ortho(float left, float right, float bottom, float top, float near, float far)
        {
            Matrix4 m = Identity;
            m.M11 = 2f / (right - left);
            m.M22 = 2f / (top - bottom);
            m.M33 = -2f / (far - near);
            m.M14 = -(right + left) / (right - left);
            m.M24 = -(top + bottom) / (top - bottom);
            m.M34 = -(far + near) / (far - near);
            return m;
        }

        // View matrix, as gluLookAt: the camera looks from eye towards target along -Z.
        public static Matrix4 LookAt(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 z = Vector3.Sub(eye, target).Normalized();
            Vector3 x = Vector3.Cross(up, z).Normalized();
            Vector3 y = Vector3.Cross(z, x);
            Matrix4 m = Identity;
            m.M11 = x.X; m.M12 = x.Y; m.M13 = x.Z; m.M14 = -Vector3.Dot(x, eye);
            m.M21 = y.X; m.M22 = y.Y; m.M23 = y.Z; m.M24 = -Vector3.Dot(y, eye);
            m.M31 = z.X; m.M32 = z.Y; m.M33 = z.Z; m.M34 = -Vector3.Dot(z, eye);
            return m;
        }

        public static Matrix4 Translation(float x, float y, float z)
        {
            Matrix4 m = Identity;
            m.M14 = x; m.M24 = y; m.M34 = z;
            return m;
        }

        public static Matrix4 RotationZ(float radians)
        {
            float c = MathF.Cos(radians), s = MathF.Sin(radians);
            Matrix4 m = Identity;
            m.M11 = c; m.M12 = -s;
            m.M21 = s; m.M22 = c;
            return m;
        }

        public static Matrix4 Scale(Vector3 s)
        {
            Matrix4 m = Identity;
            m.M11 = s.X; m.M22 = s.Y; m.M33 = s.Z;
            return m;
        }

        // Row-major order.
        internal float[] ToArray()
        {
            return new float[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        internal static Matrix4 FromArray(float[] r)
        {
            return new Matrix4
            {
                M11 = r[0], M12 = r[1], M13 = r[2], M14 = r[3],
                M21 = r[4], M22 = r[5], M23 = r[6], M24 = r[7],
                M31 = r[8], M32 = r[9], M33 = r[10], M34 = r[11],
                M41 = r[12], M42 = r[13], M43 = r[14], M44 = r[15],
            };
        }
    }

    public static class FMath
    {
        public static float Abs(float x) { return MathF.Abs(x); }
    }
}
