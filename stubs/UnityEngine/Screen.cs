// Stand-in for Unity's Screen (UnityEngine): the size of the (absent) display, 1080x1920 portrait
// by default. The host may change it with SetResolution and set dpi, as a device would report them.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class Screen
    {
        private static int s_Width = 1080;
        private static int s_Height = 1920;
        private static float s_Dpi = 420;
        private static ScreenOrientation s_Orientation = ScreenOrientation.Portrait;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static float dpi
        {
            get { return s_Dpi; }
            set { s_Dpi = value; }
        }

        public static ScreenOrientation orientation
        {
            get { return s_Orientation; }
            set { s_Orientation = value; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
    }
}
