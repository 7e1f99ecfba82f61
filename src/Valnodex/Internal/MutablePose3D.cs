using UnityEngine;

namespace Valnodex.Internal
{
    /// <summary>
    /// This class represents a mutable 3D pose.
    /// </summary>
    public class MutablePose3D : Pose3D
    {
        /// <summary>
        /// Sets the position and orientation of this instance.
        /// </summary>
        public void Set(Vector3 position, Quaternion orientation)
        {
            // Always passes updateMatrix as false; call the three-argument overload when the
            // matrix has to be updated too.
            Set(position, orientation, false);
        }

        /// <summary>
        /// Sets the position and orientation of this instance.
        /// </summary>
        public void Set(Vector3 position, Quaternion orientation, bool updateMatrix)
        {
            base.Set(position, orientation, updateMatrix);
        }

        /// <summary>
        /// Sets the position and orientation of this instance using a matrix.
        /// </summary>
        public void Set(Matrix4x4 matrix)
        {
            base.Set(matrix);
        }

        /// <summary>
        /// Sets the position and orientation of this instance using a right handed matrix.
        /// </summary>
        public void SetRightHanded(Matrix4x4 matrix)
        {
            // Conjugating by flipZ on both sides converts the right-handed matrix into Unity's
            // handedness; a one-sided multiply would leave the pose mirrored.
            Set(Pose3D.flipZ * matrix * Pose3D.flipZ);
        }

        /// <summary>
        /// Sets the position of this instance.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            base.SetPosition(position);
        }
    }
}
