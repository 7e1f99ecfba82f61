// Stand-in for the engine's Shader (UnityEngine): only a name, so that hosts can make a Material.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        /// <summary>
        /// Every name is found here: a Shader with that name.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }
}
