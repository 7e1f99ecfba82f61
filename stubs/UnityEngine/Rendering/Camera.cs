// Stand-in for the engine's Camera and Canvas (UnityEngine): nothing is drawn; Camera.main finds the camera in use, a Canvas keeps its world camera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled Camera on an object active in the hierarchy, or null.
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
