// Stand-in for the engine's Text (UnityEngine.UI), with plain metrics: every character is fontSize/2 wide and a line is fontSize high.
namespace UnityEngine.UI
{
    /// <summary>
    /// GetGenerationSettings copies only the size, both overflow modes and the extents, while
    /// Unity's also carries font, alignment, colour and more.
    /// </summary>
    public class Text : Graphic
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public int fontSize { get; set; } = 14;

        public TextAnchor alignment { get; set; }

        public HorizontalWrapMode horizontalOverflow { get; set; }

        public VerticalWrapMode verticalOverflow { get; set; }

        // The widest line without wrapping.
        public float preferredWidth
        {
            get
            {
                int widest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    widest = System.Math.Max(widest, line.Length);
                }
                return widest * fontSize / 2f;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.fontSize = fontSize;
            settings.horizontalOverflow = horizontalOverflow;
            settings.verticalOverflow = verticalOverflow;
            return settings;
        }
    }
}
