// Stand-in for the engine's Material (UnityEngine): records the floats and colours it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = string.Empty;
        }

        /// <summary>
        /// A copy of source, with its shader, name and properties.
        /// </summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Shader shader { get; set; }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        /// <summary>
        /// The value last set, or 0.
        /// </summary>
        public float GetFloat(string name)
        {
            float value;
            return m_Floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        /// <summary>
        /// The colour last set, or clear black (0, 0, 0, 0).
        /// </summary>
        public Color GetColor(string name)
        {
            Color value;
            return m_Colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }
    }
}
