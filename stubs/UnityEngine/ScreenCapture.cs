// Stand-in for Unity's ScreenCapture (UnityEngine): nothing is drawn here, so the captured frame is a
// blank image of the screen's size.
namespace UnityEngine
{
	public static class ScreenCapture
	{
		public static Texture2D CaptureScreenshotAsTexture()
		{
			return new Texture2D(Screen.width, Screen.height);
		}
	}
}
