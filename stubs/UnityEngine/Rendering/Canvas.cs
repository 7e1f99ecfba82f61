// Stand-in for the engine's Canvas (UnityEngine): the root of a UI tree; keeps the camera that its world-space UI is seen with.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        [SerializeField]
        private Camera m_WorldCamera;

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }
    }
}
