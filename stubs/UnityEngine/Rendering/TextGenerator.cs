// Stand-in for the engine's TextGenerator (UnityEngine), with plain metrics: every character is fontSize/2 wide and a line is fontSize high.
namespace UnityEngine
{
    public class TextGenerator
    {
        private const float Epsilon = 0.0001f;

        /// <summary>
        /// How many characters of the last populated text lie on lines that fit the rect.
        /// </summary>
        public int characterCountVisible { get; private set; }

        internal static float CharacterWidth(int fontSize)
        {
            return fontSize / 2f;
        }

        /// <summary>
        /// Lays str out in settings.generationExtents. With horizontalOverflow Wrap a line breaks at
        /// the last ' ' that lets it fit the rect width (the space stays on the line it ends), or
        /// inside a word that alone is wider than a line; '\u00A0' never breaks. '\n' always
        /// breaks. With verticalOverflow Truncate only the lines that fit the rect height are
        /// visible. Overflow on an axis makes everything on that axis visible.
        /// </summary>
        public bool Populate(string str, TextGenerationSettings settings)
        {
            if (str == null)
            {
                str = string.Empty;
            }
            bool wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap;
            bool truncate = settings.verticalOverflow == VerticalWrapMode.Truncate;
            int fontSize = settings.fontSize;
            int maxChars = int.MaxValue;
            int maxLines = int.MaxValue;
            if (fontSize > 0)
            {
                if (wrap)
                {
                    maxChars = (int)(settings.generationExtents.x / CharacterWidth(fontSize) + Epsilon);
                }
                if (truncate)
                {
                    maxLines = (int)(settings.generationExtents.y / fontSize + Epsilon);
                }
            }

            int lines = 0;
            int position = 0;
            while (position < str.Length && lines < maxLines)
            {
                int next = NextLineStart(str, position, maxChars);
                if (next == position)
                {
                    // Not even one character fits the width.
                    break;
                }
                lines++;
                position = next;
            }
            characterCountVisible = position;
            return true;
        }

        /// <summary>
        /// Where the line starting at start ends, counting the '\n' or breaking ' ' that ends it.
        /// </summary>
        private static int NextLineStart(string str, int start, int maxChars)
        {
            int paragraphEnd = str.IndexOf('\n', start);
            if (paragraphEnd < 0)
            {
                paragraphEnd = str.Length;
            }
            int length = paragraphEnd - start;
            if (length <= maxChars)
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
            if (space > start)
            {
                return space + 1;
            }
            return limit;
        }
    }
}
