// Stand-in for the engine's Renderer and MeshRenderer (UnityEngine): record the material, sorting order and enabled state.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_SharedMaterial;
        private bool m_Instanced;

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set
            {
                m_SharedMaterial = value;
                m_Instanced = false;
            }
        }

        /// <summary>
        /// This renderer's own material: the first read copies the shared material (named
        /// "NAME (Instance)") and makes the copy the shared material of this renderer.
        /// </summary>
        public Material material
        {
            get
            {
                if (!m_Instanced)
                {
                    Material instance;
                    if (m_SharedMaterial != null)
                    {
                        instance = new Material(m_SharedMaterial);
                        instance.name = m_SharedMaterial.name + " (Instance)";
                    }
                    else
                    {
                        instance = new Material(Shader.Find("Default"));
                        instance.name = "Default (Instance)";
                    }
                    m_SharedMaterial = instance;
                    m_Instanced = true;
                }
                return m_SharedMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                m_Instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
