// Plain stand-in for the Unity engine (not the engine itself): values, time, input and randomness.
using System;
using System.Collections.Generic;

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

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return $"({x:0.##}, {y:0.##})"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
    }

    // Holds its Euler angles only; nothing here needs more of a rotation.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() { return $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"; }
    }

    public static class Mathf
    {
        public static float Round(float f) { return MathF.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.step; }
        }
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> buttons = new HashSet<string>();
        public static HashSet<string> down = new HashSet<string>();

        public static float GetAxis(string name)
        {
            if (!axes.TryGetValue(name, out float value))
                throw new ArgumentException("Input Axis " + name + " is not setup.");
            return value;
        }

        public static bool GetButtonDown(string name)
        {
            if (!buttons.Contains(name))
                throw new ArgumentException("Input Button " + name + " is not setup.");
            return down.Contains(name);
        }
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit() { quit = true; }
    }
}
