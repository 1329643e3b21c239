// Stand-in for Unity's Canvas, CanvasGroup and CanvasRenderer (UnityEngine): they keep their
// settings (sorting, group alpha and raycast/interaction flags, renderer tint). Every canvas is a
// screen-space overlay (no view sets another mode): a root canvas places its RectTransform over the
// screen in pixels, as Unity does before drawing, so that UI hit tests see real geometry; nothing is
// drawn.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        [SerializeField] private float m_ReferencePixelsPerUnit = 100f;
        [SerializeField] private bool m_OverrideSorting;
        [SerializeField] private int m_SortingOrder;
        [SerializeField] private int m_SortingLayerID;
        [SerializeField] private string m_SortingLayerName = "Default";

        public RenderMode renderMode { get { return RenderMode.ScreenSpaceOverlay; } }
        public Camera worldCamera { get { return null; } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }
        public bool overrideSorting { get { return m_OverrideSorting; } set { m_OverrideSorting = value; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public int sortingLayerID { get { return m_SortingLayerID; } set { m_SortingLayerID = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }

        public bool isRootCanvas
        {
            get
            {
                Transform parent = transform.parent;
                return parent == null || parent.GetComponentInParent<Canvas>() == null;
            }
        }

        // Unity lays a root overlay canvas over the screen whenever it draws: here when it is
        // enabled and each frame.
        private void OnEnable()
        {
            UpdateRootTransform();
        }

        private void LateUpdate()
        {
            UpdateRootTransform();
        }

        // Sizes and places a root canvas over the screen, in pixels.
        internal void UpdateRootTransform()
        {
            RectTransform rect = transform as RectTransform;
            if (rect == null || !isRootCanvas)
                return;

            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.zero;
            rect.pivot = new Vector2(0.5f, 0.5f);
            rect.sizeDelta = new Vector2(Screen.width, Screen.height);
            rect.rotation = Quaternion.identity;
            rect.localScale = Vector3.one;
            rect.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;
        [SerializeField] private bool m_IgnoreParentGroups;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
        public bool ignoreParentGroups { get { return m_IgnoreParentGroups; } set { m_IgnoreParentGroups = value; } }
    }

    public sealed class CanvasRenderer : Component
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color GetColor()
        {
            return m_Color;
        }

        public void SetColor(Color color)
        {
            m_Color = color;
        }
    }
}
