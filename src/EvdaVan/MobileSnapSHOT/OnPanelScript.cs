using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class OnPanelScript : MonoBehaviour
    {
        /// <summary>
        /// Set by any panel's press and left set until StatusOptionButtonScript clears it.
        /// </summary>
        public static bool IsPressed;
        public bool IsPressButton;

        void OnPress(bool isPressed)
        {
            IsPressButton = isPressed;
            if (isPressed)
            {
                IsPressed = true;
            }
        }
    }
}
