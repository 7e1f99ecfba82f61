// Stand-in for the engine's Texture, Texture2D and Sprite (UnityEngine): only sizes; LoadImage reads the size from a PNG header.
using System.Text;

namespace UnityEngine
{
    public abstract class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // For PNG data takes the size from its IHDR chunk and returns true; other data is not read.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[0] != 0x89 || Encoding.ASCII.GetString(data, 1, 7) != "PNG\r\n\u001a\n"
                || Encoding.ASCII.GetString(data, 12, 4) != "IHDR")
            {
                return false;
            }
            width = ReadBigEndian(data, 16);
            height = ReadBigEndian(data, 20);
            return true;
        }

        private static int ReadBigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }

        // A sprite showing texture; the rect and pivot do not matter here.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = string.Empty };
        }
    }
}
