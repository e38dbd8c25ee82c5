using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public static class NGUIPanelHelper
    {
        /// <summary>
        /// Keeps the panel's local position within the sizes given to UnityHelper.SetScreenSize.
        /// </summary>
        public static void CheckPanelBounds(Transform panel)
        {
            Vector3 position = panel.localPosition;
            position.x = Mathf.Clamp(position.x, -UnityHelper.ScreenWidth, UnityHelper.ScreenWidth);
            position.y = Mathf.Clamp(position.y, -UnityHelper.ScreenHeight, UnityHelper.ScreenHeight);
            panel.localPosition = position;
        }
    }
}
