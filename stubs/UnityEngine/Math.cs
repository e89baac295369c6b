// Stand-in for the engine's value types: vectors, rotations, colours, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public void Set(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 operator +(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
        }

        public static Vector3 operator -(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
        }

        public static Vector3 operator *(Vector3 _a, float _d)
        {
            return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>Turns z degrees about z, then x about x, then y about y, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        static Quaternion Axis(float _x, float _y, float _z, float _degrees)
        {
            float _half = _degrees * Mathf.Deg2Rad * 0.5f;
            float _sin = Mathf.Sin(_half);
            return new Quaternion(_x * _sin, _y * _sin, _z * _sin, Mathf.Cos(_half));
        }

        public static Quaternion operator *(Quaternion _a, Quaternion _b)
        {
            return new Quaternion(
                _a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
                _a.w * _b.y + _a.y * _b.w + _a.z * _b.x - _a.x * _b.z,
                _a.w * _b.z + _a.z * _b.w + _a.x * _b.y - _a.y * _b.x,
                _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f); }
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;

        public static float Sin(float _f)
        {
            return (float)Math.Sin(_f);
        }

        public static float Cos(float _f)
        {
            return (float)Math.Cos(_f);
        }

        public static int Max(int _a, int _b)
        {
            return _a > _b ? _a : _b;
        }

        public static float Max(float _a, float _b)
        {
            return _a > _b ? _a : _b;
        }

        public static float Min(float _a, float _b)
        {
            return _a < _b ? _a : _b;
        }

        public static int Min(int _a, int _b)
        {
            return _a < _b ? _a : _b;
        }

        public static int Abs(int _value)
        {
            return Math.Abs(_value);
        }

        public static float Abs(float _value)
        {
            return Math.Abs(_value);
        }

        public static int RoundToInt(float _f)
        {
            return (int)Math.Round(_f);
        }
    }

    /// <summary>The engine's shared random numbers.</summary>
    public static class Random
    {
        /// <summary>
        /// The numbers here come from .NET's System.Random, not the engine's own generator, so a
        /// run gives a different sequence than it would in Unity.
        /// </summary>
        static readonly System.Random _random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int _min, int _max)
        {
            return _max <= _min ? _min : _random.Next(_min, _max);
        }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }
}
