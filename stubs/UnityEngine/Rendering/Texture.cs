// Stand-in for the engine's Texture and Texture2D (UnityEngine): only sizes; LoadImage reads the size from a PNG header.
namespace UnityEngine
{
    public abstract class Texture : Object
    {
        public virtual int width { get; protected set; }

        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// For PNG data, takes the width and height from its IHDR chunk and returns true; other
        /// data is not read (false, size kept).
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || data.Length < 24)
            {
                return false;
            }
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            if (data[12] != 'I' || data[13] != 'H' || data[14] != 'D' || data[15] != 'R')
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
}
