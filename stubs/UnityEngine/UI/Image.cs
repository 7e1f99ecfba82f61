// Stand-in for the engine's Image (UnityEngine.UI): a Graphic showing a Sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField]
        private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }
}
