// Stand-in for the engine's Renderer, LineRenderer, Material and Shader (UnityEngine): record the sorting order, line positions, floats and colours they are given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Material;

        public int sortingOrder { get; set; }

        // This renderer's own material, made on first use.
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material(Shader.Find("Default"));
                }
                return m_Material;
            }
        }
    }

    public class LineRenderer : Renderer
    {
        private readonly Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material(Shader shader)
        {
            name = string.Empty;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        // The value last set, or 0.
        public float GetFloat(string name)
        {
            float value;
            return m_Floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        // The colour last set, or clear black.
        public Color GetColor(string name)
        {
            Color value;
            return m_Colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }
    }

    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        // Every name is found: a Shader with that name.
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
