// Stand-in for the engine's TextGenerationSettings (UnityEngine): how TextGenerator lays a text out.
namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Color color;

        public int fontSize;

        public TextAnchor textAnchor;

        public HorizontalWrapMode horizontalOverflow;

        public VerticalWrapMode verticalOverflow;

        /// <summary>
        /// The size of the rect the text is laid out in.
        /// </summary>
        public Vector2 generationExtents;
    }
}
