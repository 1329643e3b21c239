// Stand-in for Unity's layout components (UnityEngine.UI): LayoutGroup, GridLayoutGroup,
// LayoutElement and AspectRatioFitter keep their settings; the stand-in runs no layout pass, so
// children keep the positions and sizes they are given.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : EventSystems.UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        /// <summary>
        /// Setting a value only stores it in this stub; Unity's layout setters also mark the layout
        /// for rebuild when the value changes.
        /// </summary>
        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected int m_ConstraintCount = 2;

        public Vector2 cellSize
        {
            get { return m_CellSize; }
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Mathf.Max(1, value); }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : EventSystems.UIBehaviour
    {
        [SerializeField] private float m_PreferredWidth = -1;

        public virtual float preferredWidth
        {
            get { return m_PreferredWidth; }
            set { m_PreferredWidth = value; }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : EventSystems.UIBehaviour
    {
        [SerializeField] private float m_AspectRatio = 1;

        public float aspectRatio
        {
            get { return m_AspectRatio; }
            set { m_AspectRatio = value; }
        }
    }
}
