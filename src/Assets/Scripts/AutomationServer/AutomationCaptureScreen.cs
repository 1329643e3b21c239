using System.Collections;
using AutomationServer.Connections;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	// Captures the frame once it is drawn, as PNG bytes in the request, and hands the request back to
	// the connection to reply; then removes itself.
	public class AutomationCaptureScreen : MonoBehaviour
	{
		public void TakeScreenshot(AutomationScreenshotRequest request, IAutomationConnection controller)
		{
			StartCoroutine(CaptureCoroutine(request, controller));
		}

		private IEnumerator CaptureCoroutine(AutomationScreenshotRequest request, IAutomationConnection controller)
		{
			yield return new WaitForEndOfFrame();

			Texture2D frame = ScreenCapture.CaptureScreenshotAsTexture();
			request.Screenshot = frame.EncodeToPNG();
			Destroy(frame);

			controller.HandleRequest(request);
			Destroy(this);
		}
	}
}
