// Stand-in for the engine's Camera (UnityEngine): nothing is drawn; Camera.main finds the camera in use.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled Camera on an object active in the hierarchy, or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera != null && camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }
}
