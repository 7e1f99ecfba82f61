// Stand-in for the engine's LineRenderer (UnityEngine): records the line's positions.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> m_Positions = new List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f) };

        /// <summary>
        /// 2 at first, (0, 0, 0) and (0, 0, 1); growing adds (0, 0, 0) points.
        /// </summary>
        public int positionCount
        {
            get { return m_Positions.Count; }
            set
            {
                int count = value < 0 ? 0 : value;
                while (m_Positions.Count > count)
                {
                    m_Positions.RemoveAt(m_Positions.Count - 1);
                }
                while (m_Positions.Count < count)
                {
                    m_Positions.Add(Vector3.zero);
                }
            }
        }

        /// <summary>
        /// An index outside 0..positionCount-1 is logged as an error and ignored.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Count)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= m_Positions.Count)
            {
                Debug.LogError("LineRenderer.GetPosition index out of bounds!");
                return Vector3.zero;
            }
            return m_Positions[index];
        }
    }
}
