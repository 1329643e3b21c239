// Stand-in for Unity's GraphicRaycaster (UnityEngine.UI) and the screen-point-in-rectangle maths of
// RectTransformUtility: finds the Graphics of its Canvas (an overlay: screen = world) under a screen
// point, front-most first.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        private Canvas canvas
        {
            get { return GetComponent<Canvas>(); }
        }

        /// <summary>
        /// Unity gives the canvas's sortingOrder only for a screen-space overlay canvas and
        /// int.MinValue for other render modes; this stub uses sortingOrder for every canvas.
        /// </summary>
        public override int sortOrderPriority
        {
            get
            {
                Canvas c = canvas;
                return c != null ? c.sortingOrder : int.MinValue;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            if (c == null)
                return;
            c.UpdateRootTransform();

            Vector2 position = eventData.position;
            if (position.x < 0 || position.y < 0 || position.x > Screen.width || position.y > Screen.height)
                return;

            // Graphics in drawing order (hierarchy order); depth counts every drawn graphic.
            List<KeyValuePair<Graphic, int>> hits = new List<KeyValuePair<Graphic, int>>();
            int depth = 0;
            CollectHits(c.transform, c, position, ref depth, hits);
            hits.Sort((a, b) => b.Value.CompareTo(a.Value));

            foreach (KeyValuePair<Graphic, int> hit in hits)
            {
                // Unity also fills distance, worldPosition, worldNormal, displayIndex and
                // sortingLayer from the canvas; this stub leaves them at their defaults.
                RaycastResult result = new RaycastResult();
                result.gameObject = hit.Key.gameObject;
                result.module = this;
                result.screenPosition = position;
                result.index = resultAppendList.Count;
                result.depth = hit.Value;
                result.sortingOrder = c.sortingOrder;
                resultAppendList.Add(result);
            }
        }

        private static void CollectHits(Transform t, Canvas c, Vector2 position, ref int depth,
            List<KeyValuePair<Graphic, int>> hits)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            foreach (Graphic graphic in t.GetComponents<Graphic>())
            {
                if (!graphic.isActiveAndEnabled)
                    continue;
                // Depth here is the graphic's place in hierarchy order; Unity reads it from each
                // graphic's CanvasRenderer and skips graphics whose depth is -1.
                int graphicDepth = depth++;
                if (!graphic.raycastTarget || graphic.canvas != c || graphic.rectTransform == null)
                    continue;
                if (!UIGeometry.RectangleContainsScreenPoint(graphic.rectTransform, position))
                    continue;
                if (graphic.Raycast(position, null))
                    hits.Add(new KeyValuePair<Graphic, int>(graphic, graphicDepth));
            }
            for (int i = 0; i < t.childCount; i++)
                CollectHits(t.GetChild(i), c, position, ref depth, hits);
        }
    }

    // Screen point <-> RectTransform maths shared by the raycaster and ScrollRect (Unity's
    // RectTransformUtility does the same).
    internal static class UIGeometry
    {
        // Where the ray through a screen point (straight into the screen: overlay canvases only)
        // meets the plane of the rectangle, in its local space.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
            Vector3 direction = Vector3.forward;

            Vector3 normal = rect.rotation * Vector3.back;
            float along = Vector3.Dot(direction, normal);
            if (Mathf.Abs(along) < 1e-6f)
                return false;
            float enter = Vector3.Dot(rect.position - origin, normal) / along;
            if (enter <= 0)
                return false;
            Vector3 local = rect.InverseTransformPoint(origin + direction * enter);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            Vector2 local;
            if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, out local))
                return false;
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x < r.xMax && local.y >= r.yMin && local.y < r.yMax;
        }
    }
}
