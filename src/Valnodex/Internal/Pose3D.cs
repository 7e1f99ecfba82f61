using UnityEngine;

namespace Valnodex.Internal
{
    /// <summary>
    /// This class represents a 3D pose: a position, an orientation and the matrix of both.
    /// </summary>
    public class Pose3D
    {
        /// <summary>
        /// Mirrors Z. Applied on both sides it turns a right-handed matrix into the engine's
        /// left-handed one.
        /// </summary>
        public static readonly Matrix4x4 flipZ = Matrix4x4.Scale(new Vector3(1, 1, -1));

        public Vector3 Position { get; protected set; }
        public Quaternion Orientation { get; protected set; }
        public Matrix4x4 Matrix { get; protected set; }

        /// <summary>
        /// A new pose sits at the origin with no rotation.
        /// </summary>
        public Pose3D()
        {
            Position = Vector3.zero;
            Orientation = Quaternion.identity;
            Matrix = Matrix4x4.identity;
        }

        /// <summary>
        /// With updateMatrix false the matrix keeps its old value.
        /// </summary>
        protected void Set(Vector3 position, Quaternion orientation, bool updateMatrix)
        {
            Position = position;
            Orientation = orientation;
            if (updateMatrix)
            {
                Matrix = Matrix4x4.TRS(position, orientation, Vector3.one);
            }
        }

        /// <summary>
        /// The position is the matrix's translation column; the orientation looks along its Z
        /// column with its Y column up.
        /// </summary>
        protected void Set(Matrix4x4 matrix)
        {
            Matrix = matrix;
            Vector4 translation = matrix.GetColumn(3);
            Vector4 forward = matrix.GetColumn(2);
            Vector4 up = matrix.GetColumn(1);
            Position = new Vector3(translation.x, translation.y, translation.z);
            Orientation = Quaternion.LookRotation(new Vector3(forward.x, forward.y, forward.z), new Vector3(up.x, up.y, up.z));
        }

        /// <summary>
        /// Moves the matrix's translation too, so the two stay in step.
        /// </summary>
        protected void SetPosition(Vector3 position)
        {
            Position = position;
            Matrix4x4 matrix = Matrix;
            matrix.SetColumn(3, new Vector4(position.x, position.y, position.z, 1));
            Matrix = matrix;
        }
    }
}
