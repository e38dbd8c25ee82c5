/*
 * Replaces the title and body texts of the message box together; SnapShotPanelManager hides the
 * box by deactivating its children.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class MessageBoxScript : MonoBehaviour
    {
        public UILabel TitleLabel;
        public UILabel MessageLabel;

        public void ResetMessageBox(string title, string message)
        {
            TitleLabel.text = title;
            MessageLabel.text = message;
        }
    }
}
