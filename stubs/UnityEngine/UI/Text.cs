// Stand-in for the engine's Text (UnityEngine.UI), with plain metrics: every character is fontSize/2 wide and a line is fontSize high.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField]
        private string m_Text = string.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        [SerializeField]
        private int m_FontSize = 14;

        [SerializeField]
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;

        [SerializeField]
        private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;

        [SerializeField]
        private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get { return m_HorizontalOverflow; }
            set { m_HorizontalOverflow = value; }
        }

        public VerticalWrapMode verticalOverflow
        {
            get { return m_VerticalOverflow; }
            set { m_VerticalOverflow = value; }
        }

        /// <summary>
        /// The width of the widest line without wrapping: its character count times fontSize/2.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                int widest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    if (line.Length > widest)
                    {
                        widest = line.Length;
                    }
                }
                return widest * TextGenerator.CharacterWidth(fontSize);
            }
        }

        /// <summary>
        /// The settings that lay this text out in a rect of the given size.
        /// </summary>
        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.fontSize = fontSize;
            settings.color = color;
            settings.textAnchor = alignment;
            settings.horizontalOverflow = horizontalOverflow;
            settings.verticalOverflow = verticalOverflow;
            return settings;
        }
    }
}
