// Stand-in for the engine's Graphic and Image (UnityEngine.UI), drawn UI components; here they only keep a colour and a Sprite.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}
