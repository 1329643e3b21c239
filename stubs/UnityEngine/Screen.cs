// Stand-in for Unity's Screen (UnityEngine): the size of the (absent) display, 1080x1920 portrait.
namespace UnityEngine
{
    public static class Screen
    {
        private static int s_Width = 1080;
        private static int s_Height = 1920;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }
    }
}
