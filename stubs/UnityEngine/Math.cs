// Stand-in for the Unity engine's value types and maths helpers: Vector2, Vector3, Quaternion
// (kept as Euler angles), Color, Mathf and Random.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
    }

    /// <summary>
    /// Where Unity's Quaternion stores x, y, z and w, this keeps three Euler angles, each wrapped
    /// into 0 to 360.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        internal Quaternion(Vector3 euler) { eulerAngles = Wrap(euler); }
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion(new Vector3(x, y, z)); }

        internal static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
        private static float Wrap(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        // The maximum is excluded (with the ends swapped when max is below min).
        public static int Range(int min, int max)
        {
            return max >= min ? (max == min ? min : random.Next(min, max)) : random.Next(max + 1, min + 1);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(0, int.MaxValue) / (int.MaxValue - 1f);
        }
    }
}
