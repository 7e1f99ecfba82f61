// Stand-in for the engine's TextGenerator, its settings and the text layout enums (UnityEngine), with plain metrics: every character is fontSize/2 wide and a line is fontSize high.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow
    }

    public struct TextGenerationSettings
    {
        public int fontSize;

        public HorizontalWrapMode horizontalOverflow;

        public VerticalWrapMode verticalOverflow;

        public Vector2 generationExtents;
    }

    public class TextGenerator
    {
        // How many characters of the last populated text lie on lines that fit the rect.
        public int characterCountVisible { get; private set; }

        // Wrap breaks a line after its last fitting ' ' (or inside a word wider than a line; '\u00A0'
        // never breaks) and at '\n'; Truncate shows only the lines that fit the height.
        public void Populate(string str, TextGenerationSettings settings)
        {
            str = str ?? string.Empty;
            int fontSize = settings.fontSize;
            int maxChars = int.MaxValue;
            int maxLines = int.MaxValue;
            if (fontSize > 0 && settings.horizontalOverflow == HorizontalWrapMode.Wrap)
            {
                maxChars = (int)(settings.generationExtents.x / (fontSize / 2f) + 0.0001f);
            }
            if (fontSize > 0 && settings.verticalOverflow == VerticalWrapMode.Truncate)
            {
                maxLines = (int)(settings.generationExtents.y / fontSize + 0.0001f);
            }
            int position = 0;
            for (int lines = 0; position < str.Length && lines < maxLines; lines++)
            {
                int next = NextLineStart(str, position, maxChars);
                if (next == position)
                {
                    break;
                }
                position = next;
            }
            characterCountVisible = position;
        }

        // Where the line starting at start ends, counting the '\n' or breaking ' ' that ends it.
        private static int NextLineStart(string str, int start, int maxChars)
        {
            int paragraphEnd = str.IndexOf('\n', start);
            if (paragraphEnd < 0)
            {
                paragraphEnd = str.Length;
            }
            if (paragraphEnd - start <= maxChars)
            {
                return paragraphEnd < str.Length ? paragraphEnd + 1 : paragraphEnd;
            }
            if (maxChars <= 0)
            {
                return start;
            }
            int limit = start + maxChars;
            if (str[limit] == ' ')
            {
                return limit + 1;
            }
            int space = str.LastIndexOf(' ', limit - 1, maxChars);
            return space > start ? space + 1 : limit;
        }
    }
}
