/*
 * Hides the information panel through its own method and hides the message box by deactivating its
 * children, which leaves the message box object itself active.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class SnapShotPanelManager : MonoBehaviour
    {
        public InformationPanelScript InformationPanel;
        public MessageBoxScript MessageBox;

        public void CloseAllPanels()
        {
            InformationPanel.HideFlightInfoPanel();
            NGUITools.SetActiveChildren(MessageBox.gameObject, false);
        }
    }
}
