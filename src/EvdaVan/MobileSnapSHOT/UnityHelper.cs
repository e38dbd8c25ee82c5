/*
 * The screen size stays 0 until SetScreenSize runs; NGUIPanelHelper clamps panels to it, so until
 * then every panel is pinned to 0.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public static class UnityHelper
    {
        public static int ScreenWidth;
        public static int ScreenHeight;

        public static void SetScreenSize(int width, int height)
        {
            ScreenWidth = width;
            ScreenHeight = height;
        }
    }
}
