// Stand-in for Unity's UI graphics (UnityEngine.UI): Graphic, MaskableGraphic, Text, Image, RawImage
// and the CanvasUpdate stages. They keep their values (text, colour, sprite, fill); nothing is drawn.
// A Graphic is a raycast target for GraphicRaycaster, hit-tested against its RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        Prelayout = 0,
        Layout = 1,
        PostLayout = 2,
        PreRender = 3,
        LatePreRender = 4,
        MaxUpdateValue = 5
    }

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        // The nearest active and enabled Canvas above (or on) this object.
        public Canvas canvas
        {
            get
            {
                foreach (Canvas c in GetComponentsInParent<Canvas>())
                {
                    if (c.isActiveAndEnabled)
                        return c;
                }
                return null;
            }
        }

        public virtual Texture mainTexture
        {
            get { return Texture2D.whiteTexture; }
        }

        // Whether a ray at the screen point may hit this graphic: CanvasGroups up the hierarchy that
        // block raycasts stop it, up to a group that ignores its parents or a canvas that overrides
        // sorting.
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
                return false;

            Transform t = transform;
            bool ignoreParentGroups = false;
            bool continueTraversal = true;
            while (t != null)
            {
                foreach (Component component in t.GetComponents<Component>())
                {
                    Canvas c = component as Canvas;
                    if (c != null && c.overrideSorting)
                        continueTraversal = false;

                    CanvasGroup group = component as CanvasGroup;
                    if (group == null || !group.enabled || ignoreParentGroups)
                        continue;
                    if (group.ignoreParentGroups)
                        ignoreParentGroups = true;
                    if (!group.blocksRaycasts)
                        return false;
                }
                t = continueTraversal ? t.parent : null;
            }
            return true;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private Font m_Font;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1.0f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        public override Texture mainTexture
        {
            get { return m_Sprite != null ? m_Sprite.texture : Texture2D.whiteTexture; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }

        public override Texture mainTexture
        {
            get { return m_Texture != null ? m_Texture : Texture2D.whiteTexture; }
        }
    }
}
