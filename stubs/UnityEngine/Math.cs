// Stand-in for Unity's math types: only the members and operators that the scripts and the host use.
using System;

namespace UnityEngine {

    public struct Vector3 {
        public float x, y, z;

        public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
        public static readonly Vector3 one = new Vector3(1f, 1f, 1f);
        public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
        public static readonly Vector3 right = new Vector3(1f, 0f, 0f);
        public static readonly Vector3 forward = new Vector3(0f, 0f, 1f);

        public Vector3 (float _x, float _y, float _z) {
            x = _x;
            y = _y;
            z = _z;
        }

        public float magnitude {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized {
            get { float _length = magnitude; return _length > 1e-5f ? this / _length : zero; }
        }

        public static Vector3 Cross (Vector3 _a, Vector3 _b) {
            return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x);
        }

        public static Vector3 operator + (Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
        public static Vector3 operator - (Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
        public static Vector3 operator * (Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
        public static Vector3 operator * (float _d, Vector3 _a) { return _a * _d; }
        public static Vector3 operator / (Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }

        public override string ToString () {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion {
        public float x, y, z, w;

        public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

        public Quaternion (float _x, float _y, float _z, float _w) {
            x = _x;
            y = _y;
            z = _z;
            w = _w;
        }

        public static Quaternion AngleAxis (float _degrees, Vector3 _axis) {
            double _half = _degrees * Math.PI / 360.0;
            Vector3 _v = _axis.normalized * (float)Math.Sin(_half);
            return new Quaternion(_v.x, _v.y, _v.z, (float)Math.Cos(_half));
        }

        // Yaw about the world up, then pitch, with no roll; a zero direction keeps no turn.
        public static Quaternion LookRotation (Vector3 _forward) {
            Vector3 _f = _forward.normalized;
            if (_f.magnitude == 0f) return identity;
            float _yaw = (float)(Math.Atan2(_f.x, _f.z) * 180.0 / Math.PI);
            float _pitch = (float)(-Math.Asin(_f.y) * 180.0 / Math.PI);
            return AngleAxis(_yaw, Vector3.up) * AngleAxis(_pitch, Vector3.right);
        }

        public static Quaternion Inverse (Quaternion _q) {
            return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w);
        }

        public static Quaternion operator * (Quaternion _a, Quaternion _b) {
            return new Quaternion(
                _a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
                _a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
                _a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
                _a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
        }

        public static Vector3 operator * (Quaternion _q, Vector3 _v) {
            Vector3 _u = new Vector3(_q.x, _q.y, _q.z);
            Vector3 _t = 2f * Vector3.Cross(_u, _v);
            return _v + _q.w * _t + Vector3.Cross(_u, _t);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public static readonly Color red = new Color { r = 1f, a = 1f };
        public static readonly Color cyan = new Color { g = 1f, b = 1f, a = 1f };
    }

    public static class Random {
        private static System.Random generator = new System.Random();

        // As Unity's integer Range, the upper bound is excluded.
        public static int Range (int _min, int _max) {
            return _max > _min ? generator.Next(_min, _max) : _min;
        }
    }
}
