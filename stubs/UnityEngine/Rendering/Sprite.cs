// Stand-in for the engine's Sprite (UnityEngine): a part of a Texture2D.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        /// <summary>
        /// A sprite showing rect of texture; the pivot (relative to rect) does not matter here.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.name = string.Empty;
            return sprite;
        }
    }
}
