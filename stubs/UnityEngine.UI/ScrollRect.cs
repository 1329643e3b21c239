// Stand-in for Unity's ScrollRect (UnityEngine.UI): dragging moves the content with the pointer,
// the content is kept within the viewport (where Unity's elastic mode comes to rest), inertia
// carries it on after a drag, and onValueChanged reports the normalized position when it changes.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_Velocity;
        private bool m_Dragging;
        private Vector2 m_PointerStartLocalCursor;
        private Vector2 m_ContentStartPosition;
        private Vector2 m_PrevPosition;
        private Vector2 m_PrevNormalizedPosition;

        // Bounds of the viewport and of the content, in the viewport's local space.
        private Vector2 m_ViewMin, m_ViewMax, m_ContentMin, m_ContentMax;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        private RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        /// <summary>
        /// Unity's verticalNormalizedPosition also has a setter; this stub only reads it.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
                return;
            UpdateBounds();
            m_PointerStartLocalCursor = Vector2.zero;
            UIGeometry.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
                return;
            Vector2 localCursor;
            if (!UIGeometry.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, out localCursor))
                return;
            UpdateBounds();
            Vector2 position = m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor);
            // This clamps as Unity's Clamped movement type does; Unity's default Elastic type lets
            // a drag pass the edge with a rubber-band pull.
            position += CalculateOffset(position - m_Content.anchoredPosition);
            SetContentAnchoredPosition(position);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Dragging = false;
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null)
                return;
            UpdateBounds();
            float deltaTime = Time.unscaledDeltaTime;
            // Unity also runs this when the content sits outside the viewport at rest; here
            // content that is out of bounds with no velocity stays where it is.
            if (!m_Dragging && m_Velocity != Vector2.zero && deltaTime > 0)
            {
                Vector2 position = m_Content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_Inertia)
                    {
                        m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
                        if (Mathf.Abs(m_Velocity[axis]) < 1)
                            m_Velocity[axis] = 0;
                        position[axis] += m_Velocity[axis] * deltaTime;
                    }
                    else
                    {
                        m_Velocity[axis] = 0;
                    }
                }
                Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
                position += offset;
                // Unity's Clamped mode keeps the velocity after clamping, and its Elastic mode
                // eases back with SmoothDamp; this stub clamps at once and zeroes the velocity on
                // that axis.
                if (offset.x != 0) m_Velocity.x = 0;
                if (offset.y != 0) m_Velocity.y = 0;
                SetContentAnchoredPosition(position);
            }

            if (m_Dragging && m_Inertia && deltaTime > 0)
            {
                Vector2 newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / deltaTime;
                m_Velocity = Vector2.Lerp(m_Velocity, newVelocity, deltaTime * 10);
            }

            Vector2 normalized = new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            if (m_Content.anchoredPosition != m_PrevPosition || normalized != m_PrevNormalizedPosition)
            {
                m_OnValueChanged.Invoke(normalized);
                m_PrevPosition = m_Content.anchoredPosition;
                m_PrevNormalizedPosition = normalized;
            }
        }

        private void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal)
                position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical)
                position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition)
            {
                m_Content.anchoredPosition = position;
                UpdateBounds();
            }
        }

        // How far the content must move back so that, moved by delta, it still covers the viewport.
        private Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            for (int axis = 0; axis < 2; axis++)
            {
                if ((axis == 0 && !m_Horizontal) || (axis == 1 && !m_Vertical))
                    continue;
                float min = m_ContentMin[axis] + delta[axis];
                float max = m_ContentMax[axis] + delta[axis];
                float minOffset = m_ViewMin[axis] - min;
                float maxOffset = m_ViewMax[axis] - max;
                if (minOffset < -0.001f)
                    offset[axis] = minOffset;
                else if (maxOffset > 0.001f)
                    offset[axis] = maxOffset;
            }
            return offset;
        }

        private float GetNormalizedPosition(int axis)
        {
            UpdateBounds();
            float contentSize = m_ContentMax[axis] - m_ContentMin[axis];
            float viewSize = m_ViewMax[axis] - m_ViewMin[axis];
            if (contentSize <= viewSize)
                return m_ViewMin[axis] > m_ContentMin[axis] ? 1 : 0;
            return (m_ViewMin[axis] - m_ContentMin[axis]) / (contentSize - viewSize);
        }

        private void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null)
                return;
            UpdateBounds();
            float hiddenLength = (m_ContentMax[axis] - m_ContentMin[axis]) - (m_ViewMax[axis] - m_ViewMin[axis]);
            float contentBoundsMinPosition = m_ViewMin[axis] - value * hiddenLength;
            Vector3 localPosition = m_Content.localPosition;
            float oldLocalPosition = axis == 0 ? localPosition.x : localPosition.y;
            float newLocalPosition = oldLocalPosition + contentBoundsMinPosition - m_ContentMin[axis];
            if (Mathf.Abs(oldLocalPosition - newLocalPosition) > 0.01f)
            {
                if (axis == 0)
                    localPosition.x = newLocalPosition;
                else
                    localPosition.y = newLocalPosition;
                m_Content.localPosition = localPosition;
                m_Velocity[axis] = 0;
                UpdateBounds();
            }
        }

        private void UpdateBounds()
        {
            RectTransform view = viewRect;
            Rect viewBounds = view.rect;
            m_ViewMin = viewBounds.min;
            m_ViewMax = viewBounds.max;
            if (m_Content == null)
            {
                m_ContentMin = m_ViewMin;
                m_ContentMax = m_ViewMax;
                return;
            }

            Rect contentRect = m_Content.rect;
            Vector2 min = new Vector2(float.MaxValue, float.MaxValue);
            Vector2 max = new Vector2(float.MinValue, float.MinValue);
            for (int corner = 0; corner < 4; corner++)
            {
                Vector3 local = new Vector3(corner < 2 ? contentRect.xMin : contentRect.xMax,
                    corner % 2 == 0 ? contentRect.yMin : contentRect.yMax, 0);
                Vector3 inView = view.InverseTransformPoint(m_Content.TransformPoint(local));
                min = Vector2.Min(min, inView);
                max = Vector2.Max(max, inView);
            }
            // Unity widens content smaller than the viewport to the viewport's size around the
            // content's pivot; here the bounds stay as found, so CalculateOffset pins such content
            // to the viewport's minimum edge, e.g. content 10..20 in a view of 0..100 moves by -10
            // to 0..10.
            m_ContentMin = min;
            m_ContentMax = max;
        }
    }
}
