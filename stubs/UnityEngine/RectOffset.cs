// Stand-in for Unity's RectOffset (UnityEngine): the left, right, top and bottom insets of a
// rectangle, as a layout group's padding.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        [SerializeField] private int m_Left;
        [SerializeField] private int m_Right;
        [SerializeField] private int m_Top;
        [SerializeField] private int m_Bottom;

        public int horizontal { get { return m_Left + m_Right; } }
    }
}
