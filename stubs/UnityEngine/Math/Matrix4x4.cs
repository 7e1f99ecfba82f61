// Stand-in for the engine's Matrix4x4 (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    // Kept as four columns; points are column vectors (M * p), as in the engine.
    [Serializable]
    public struct Matrix4x4
    {
        private Vector4 c0;
        private Vector4 c1;
        private Vector4 c2;
        private Vector4 c3;

        public Matrix4x4(Vector4 column0, Vector4 column1, Vector4 column2, Vector4 column3)
        {
            c0 = column0;
            c1 = column1;
            c2 = column2;
            c3 = column3;
        }

        public static Matrix4x4 identity
        {
            get { return Scale(Vector3.one); }
        }

        public Vector4 GetColumn(int index)
        {
            switch (index)
            {
                case 0: return c0;
                case 1: return c1;
                case 2: return c2;
                case 3: return c3;
                default: throw new IndexOutOfRangeException("Invalid column index!");
            }
        }

        public void SetColumn(int index, Vector4 column)
        {
            switch (index)
            {
                case 0: c0 = column; break;
                case 1: c1 = column; break;
                case 2: c2 = column; break;
                case 3: c3 = column; break;
                default: throw new IndexOutOfRangeException("Invalid column index!");
            }
        }

        // Translation times rotation times scale: scales first, then rotates, then moves.
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 right = q * Vector3.right * s.x;
            Vector3 up = q * Vector3.up * s.y;
            Vector3 forward = q * Vector3.forward * s.z;
            return new Matrix4x4(
                new Vector4(right.x, right.y, right.z, 0f),
                new Vector4(up.x, up.y, up.z, 0f),
                new Vector4(forward.x, forward.y, forward.z, 0f),
                new Vector4(pos.x, pos.y, pos.z, 1f));
        }

        public static Matrix4x4 Scale(Vector3 vector)
        {
            return new Matrix4x4(
                new Vector4(vector.x, 0f, 0f, 0f),
                new Vector4(0f, vector.y, 0f, 0f),
                new Vector4(0f, 0f, vector.z, 0f),
                new Vector4(0f, 0f, 0f, 1f));
        }

        // Each result column is lhs's columns weighted by rhs's column.
        public static Matrix4x4 operator *(Matrix4x4 lhs, Matrix4x4 rhs)
        {
            return new Matrix4x4(lhs.Times(rhs.c0), lhs.Times(rhs.c1), lhs.Times(rhs.c2), lhs.Times(rhs.c3));
        }

        private Vector4 Times(Vector4 v)
        {
            return c0 * v.x + c1 * v.y + c2 * v.z + c3 * v.w;
        }
    }
}
