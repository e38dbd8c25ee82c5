using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// Base of the toolbar buttons: an "Icon" sprite child, lit or dim, and a collider that
    /// follows the toolbar entry.
    /// </summary>
    public class SnapShotButtonScript : MonoBehaviour
    {
        public ToolBarButton toolbarButton;
        public float DimAlpha = 0.5f;

        protected UISprite icon;
        protected BoxCollider buttonCollider;

        protected void SetupSnapShotButton()
        {
            icon = transform.FindChild("Icon").GetComponent<UISprite>();
            buttonCollider = GetComponent<BoxCollider>();
        }

        protected void EnableButtonIcon(bool enable)
        {
            icon.enabled = enable;
        }

        protected void UpdateButton()
        {
            if (toolbarButton != null && buttonCollider != null)
            {
                buttonCollider.enabled = toolbarButton.enabled;
            }
        }

        public void TurnOnButton()
        {
            icon.alpha = 1f;
        }

        public void TurnOffOButton()
        {
            icon.alpha = DimAlpha;
        }
    }
}
