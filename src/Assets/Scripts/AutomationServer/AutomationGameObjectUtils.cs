using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.AutomationServer
{
	// Finding objects and turning an object's world position into the screen point a pointer event
	// needs. The render info of an object names the camera it is seen through, or is "Overlay" for an
	// object on a screen-space overlay canvas, whose world position already is its screen point.
	public static class AutomationGameObjectUtils
	{
		public const string OverlayRenderInfo = "Overlay";

		// Every active object (the first one hosts the components of the asynchronous requests).
		public static ArrayList GetGameObjects()
		{
			return new ArrayList(Object.FindObjectsOfType(typeof(GameObject)));
		}

		public static string GetRenderInfo(GameObject gameObject)
		{
			Canvas canvas = gameObject.GetComponentInParent<Canvas>();
			while (canvas != null && !canvas.isRootCanvas)
			{
				canvas = canvas.transform.parent.GetComponentInParent<Canvas>();
			}

			Camera camera;
			if (canvas == null || canvas.renderMode == RenderMode.WorldSpace)
			{
				camera = canvas != null && canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
			}
			else
			{
				camera = canvas.renderMode == RenderMode.ScreenSpaceCamera ? canvas.worldCamera : null;
			}
			return camera != null ? camera.name : OverlayRenderInfo;
		}

		// The screen point of a world position seen as the render info says (no render info: the
		// position is taken as a screen point); null when it is off the screen.
		public static Vector2? GetPoint(string renderInfo, float x, float y, float z)
		{
			Vector3 screenPoint = new Vector3(x, y, 0);
			Camera camera = FindCamera(renderInfo);
			if (camera != null)
			{
				screenPoint = camera.WorldToScreenPoint(new Vector3(x, y, z));
				if (screenPoint.z < 0)
				{
					return null;
				}
			}

			if (screenPoint.x < 0 || screenPoint.y < 0 || screenPoint.x > Screen.width || screenPoint.y > Screen.height)
			{
				return null;
			}
			return new Vector2(screenPoint.x, screenPoint.y);
		}

		public static PointerEventData getPointerEventData(Vector2? point)
		{
			if (point == null || EventSystem.current == null)
			{
				return null;
			}

			var pointerEventData = new PointerEventData(EventSystem.current);
			pointerEventData.position = point.Value;
			pointerEventData.pointerId = -1;
			pointerEventData.pressPosition = point.Value;
			return pointerEventData;
		}

		private static Camera FindCamera(string renderInfo)
		{
			if (string.IsNullOrEmpty(renderInfo) || renderInfo == OverlayRenderInfo)
			{
				return null;
			}
			foreach (Camera camera in Object.FindObjectsOfType<Camera>())
			{
				if (camera.name == renderInfo)
				{
					return camera;
				}
			}
			return null;
		}
	}
}
