/*
 * Holds the overview and track-up buttons, so each button can reach the other through
 * ConfigurationFilesLoader.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class SnapShotButtonPanelScript : MonoBehaviour
    {
        public OverviewButtonScript OverviewButton;
        public TrackUpButtonScript TrackupButton;
    }
}
