// Stand-in for the Unity engine: its vectors, color, Mathf, Time and SerializeField.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new(0, 0);
        public static Vector2 up => new(0, 1);
        public static Vector2 down => new(0, -1);
        public static Vector2 left => new(-1, 0);
        public static Vector2 right => new(1, 0);

        public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        /// <summary>
        /// Prints only x and y, to two decimals; Unity's Vector3 prints z as well.
        /// </summary>
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public record struct Vector4(float x, float y, float z, float w)
    {
        public static Vector4 zero => new(0, 0, 0, 0);

        public static Vector4 Lerp(Vector4 a, Vector4 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static implicit operator Vector4(Color c) => new(c.r, c.g, c.b, c.a);
        public static implicit operator Color(Vector4 v) => new(v.x, v.y, v.z, v.w);
    }

    public static class Mathf
    {
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
