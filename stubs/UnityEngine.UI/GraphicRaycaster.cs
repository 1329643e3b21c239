// Stand-in for Unity's GraphicRaycaster (UnityEngine.UI) and the screen-point-in-rectangle maths of
// RectTransformUtility: finds the Graphics of its Canvas under a screen point, front-most first.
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

        public override Camera eventCamera
        {
            get { return UIGeometry.EventCamera(canvas); }
        }

        public override int sortOrderPriority
        {
            get
            {
                Canvas c = canvas;
                return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : int.MinValue;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            if (c == null)
                return;
            c.UpdateRootTransform();

            Camera cam = eventCamera;
            Vector2 position = eventData.position;
            int width = cam != null ? cam.pixelWidth : Screen.width;
            int height = cam != null ? cam.pixelHeight : Screen.height;
            if (position.x < 0 || position.y < 0 || position.x > width || position.y > height)
                return;

            // Graphics in drawing order (hierarchy order); depth counts every drawn graphic.
            List<KeyValuePair<Graphic, int>> hits = new List<KeyValuePair<Graphic, int>>();
            int depth = 0;
            CollectHits(c.transform, c, cam, position, ref depth, hits);
            hits.Sort((a, b) => b.Value.CompareTo(a.Value));

            foreach (KeyValuePair<Graphic, int> hit in hits)
            {
                GameObject go = hit.Key.gameObject;
                float distance = 0;
                if (cam != null)
                {
                    Ray ray = cam.ScreenPointToRay(position);
                    Vector3 forward = go.transform.rotation * Vector3.forward;
                    distance = Vector3.Dot(forward, go.transform.position - ray.origin) / Vector3.Dot(forward, ray.direction);
                    if (distance < 0)
                        continue;
                }
                RaycastResult result = new RaycastResult();
                result.gameObject = go;
                result.module = this;
                result.distance = distance;
                result.screenPosition = position;
                result.index = resultAppendList.Count;
                result.depth = hit.Value;
                result.sortingOrder = c.sortingOrder;
                resultAppendList.Add(result);
            }
        }

        private static void CollectHits(Transform t, Canvas c, Camera cam, Vector2 position, ref int depth,
            List<KeyValuePair<Graphic, int>> hits)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            foreach (Graphic graphic in t.GetComponents<Graphic>())
            {
                if (!graphic.isActiveAndEnabled)
                    continue;
                int graphicDepth = depth++;
                if (!graphic.raycastTarget || graphic.canvas != c || graphic.rectTransform == null)
                    continue;
                if (!UIGeometry.RectangleContainsScreenPoint(graphic.rectTransform, position, cam))
                    continue;
                if (cam != null && cam.WorldToScreenPoint(graphic.rectTransform.position).z > cam.farClipPlane)
                    continue;
                if (graphic.Raycast(position, cam))
                    hits.Add(new KeyValuePair<Graphic, int>(graphic, graphicDepth));
            }
            for (int i = 0; i < t.childCount; i++)
                CollectHits(t.GetChild(i), c, cam, position, ref depth, hits);
        }
    }

    // Screen point <-> RectTransform maths shared by the raycaster and ScrollRect (Unity's
    // RectTransformUtility does the same).
    internal static class UIGeometry
    {
        // The camera a canvas is seen through: none for an overlay canvas (screen = world).
        public static Camera EventCamera(Canvas canvas)
        {
            if (canvas == null)
                return null;
            if (canvas.renderMode == RenderMode.ScreenSpaceOverlay
                || (canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == null))
                return null;
            return canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
        }

        // Where the ray through a screen point meets the plane of the rectangle, in its local space.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam,
            out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 origin;
            Vector3 direction;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(screenPoint);
                origin = ray.origin;
                direction = ray.direction;
            }
            else
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
                direction = Vector3.forward;
            }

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

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local))
                return false;
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x < r.xMax && local.y >= r.yMin && local.y < r.yMax;
        }
    }
}
