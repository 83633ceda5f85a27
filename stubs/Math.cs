// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Color, Ray, Mathf, Random):
// not the engine; enough for the game's scripts to run here.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public float this[int i]
    {
        get => i == 0 ? x : i == 1 ? y : i == 2 ? z : throw new IndexOutOfRangeException();
        set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else throw new IndexOutOfRangeException(); }
    }

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 one => new Vector3(1f, 1f, 1f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public static Vector3 down => new Vector3(0f, -1f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public static Vector3 right => new Vector3(1f, 0f, 0f);

    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static float SqrMagnitude(Vector3 v) => v.sqrMagnitude;
    public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

    public static Vector3 Project(Vector3 vector, Vector3 onNormal)
    {
        float d = Dot(onNormal, onNormal);
        return d < 1e-15f ? zero : onNormal * (Dot(vector, onNormal) / d);
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    // Approximate, as the engine's.
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
    public override int GetHashCode() => HashCode.Combine(x, y, z);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

    // The engine's order: z first, then x, then y (about the world axes), in degrees.
    public static Quaternion Euler(float x, float y, float z) => About(Vector3.up, y) * About(Vector3.right, x) * About(Vector3.forward, z);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    static Quaternion About(Vector3 axis, float degrees)
    {
        double half = degrees * Math.PI / 360.0;
        Vector3 v = axis * (float)Math.Sin(half);
        return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
    }

    // Angles in [0, 360) that Euler turns back into this rotation.
    public Vector3 eulerAngles
    {
        get
        {
            double n = (double)x * x + (double)y * y + (double)z * z + (double)w * w;
            if (n == 0) return Vector3.zero;
            double s = 2.0 / n;
            double m00 = 1 - s * (y * y + z * z), m02 = s * (x * z + y * w), m10 = s * (x * y + z * w);
            double m11 = 1 - s * (x * x + z * z), m12 = s * (y * z - x * w), m20 = s * (x * z - y * w), m22 = 1 - s * (x * x + y * y);
            double sinX = Math.Max(-1.0, Math.Min(1.0, -m12));
            bool locked = Math.Abs(sinX) >= 0.9999999;
            double ay = locked ? Math.Atan2(-m20, m00) : Math.Atan2(m02, m22), az = locked ? 0 : Math.Atan2(m10, m11);
            return new Vector3(Degrees(Math.Asin(sinX)), Degrees(ay), Degrees(az));
        }
    }

    static float Degrees(double radians)
    {
        double d = radians * 180.0 / Math.PI % 360.0;
        if (d < 0) d += 360.0;
        return d >= 359.9999 ? 0f : (float)d;
    }

    public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
        Vector3 f = forward.normalized;
        // A zero forward gives the identity here with no message, unlike Unity, which also logs
        // that the look rotation viewing vector is zero.
        if (f.sqrMagnitude == 0f) return identity;
        Vector3 r = Vector3.Cross(upwards, f);
        if (r.sqrMagnitude < 1e-10f) r = Vector3.Cross(Math.Abs(f.z) < 0.9f ? Vector3.forward : Vector3.right, f);
        r = r.normalized;
        return FromAxes(r, Vector3.Cross(f, r), f);
    }

    // The rotation whose matrix has these columns.
    static Quaternion FromAxes(Vector3 c0, Vector3 c1, Vector3 c2)
    {
        double m00 = c0.x, m10 = c0.y, m20 = c0.z, m01 = c1.x, m11 = c1.y, m21 = c1.z, m02 = c2.x, m12 = c2.y, m22 = c2.z;
        double trace = m00 + m11 + m22, s;
        if (trace > 0)
        {
            s = Math.Sqrt(trace + 1.0) * 2;
            return Q((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25 * s);
        }
        if (m00 > m11 && m00 > m22)
        {
            s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
            return Q(0.25 * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
        }
        if (m11 > m22)
        {
            s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
            return Q((m01 + m10) / s, 0.25 * s, (m12 + m21) / s, (m02 - m20) / s);
        }
        s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
        return Q((m02 + m20) / s, (m12 + m21) / s, 0.25 * s, (m10 - m01) / s);
    }

    static Quaternion Q(double x, double y, double z, double w) => new Quaternion((float)x, (float)y, (float)z, (float)w);

    public static Quaternion Inverse(Quaternion q)
    {
        float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
        return n == 0f ? q : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2f;
        return v + t * q.w + Vector3.Cross(u, t);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public Color(float r, float g, float b) : this(r, g, b, 1f) { }

    public static Color white => new Color(1f, 1f, 1f);
    public static Color black => new Color(0f, 0f, 0f);
    public static Color gray => new Color(0.5f, 0.5f, 0.5f);
    public static Color clear => new Color(0f, 0f, 0f, 0f);
}

public struct Ray
{
    public Vector3 origin;
    /// <summary>
    /// Direction has no setter here, unlike Unity's Ray, whose setter stores the normalized value;
    /// origin is a plain field rather than a property.
    /// </summary>
    public Vector3 direction { get; }

    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    public static float Clamp01(float value) => Clamp(value, 0f, 1f);
    public static float Abs(float f) => Math.Abs(f);
    public static float Sin(float f) => (float)Math.Sin(f);
}

public static class Random
{
    static System.Random rng = new System.Random();

    /// <summary>
    /// The seed feeds System.Random, so a seed gives a different sequence from Unity's generator
    /// with that seed; the int Range below also returns min whenever min is above max, while Unity
    /// picks a value between the two.
    /// </summary>
    public static void InitState(int seed) { rng = new System.Random(seed); }

    // Max excluded.
    public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;

    // Max included.
    public static float Range(float min, float max) => min + value * (max - min);

    public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 v;
            do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
            while (v.sqrMagnitude > 1f);
            return v;
        }
    }
}
