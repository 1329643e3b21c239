/*
 * Handles a screen capture in two steps. TakeScreenshot attaches an AutomationCaptureScreen
 * component to the first object from AutomationGameObjectUtils.GetGameObjects and hands it the
 * request and connection. HandleRequest builds the reply, sending the stored bytes as base64, or
 * "Pass" when there are none.
 */
using AutomationServer.Connections;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationScreenshotRequestHandler
	{
		public AutomationScreenshotRequestHandler()
		{
		}

		public void TakeScreenshot(AutomationScreenshotRequest request, IAutomationConnection controller)
		{
			var gameObjects = AutomationGameObjectUtils.GetGameObjects();
			// Requires at least one object in the list, and that it be a GameObject, or this
			// throws.
			var startGameObject = (GameObject)gameObjects[0];
			var captureScreen = startGameObject.AddComponent<AutomationCaptureScreen>();
			captureScreen.TakeScreenshot(request, controller);
		}

		public AutomationResponseContainer HandleRequest(AutomationScreenshotRequest request)
		{
			var returnRequest = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Screenshot));
			returnRequest.ResponseMessage.TextResponseMessage = "Pass";

			if (request.Screenshot != null)
			{
				// For example, the bytes 1, 2, 3 become "AQID".
				var base64Image = System.Convert.ToBase64String(request.Screenshot);
				returnRequest.ResponseMessage.TextResponseMessage = base64Image;
			}

			return returnRequest;
		}
	}
}
