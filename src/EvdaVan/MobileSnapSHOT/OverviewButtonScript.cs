/*
 * A click turns the track-up button off, enables the overview script and lights this icon;
 * TurnOffOverviewButton dims the icon again.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class OverviewButtonScript : SnapShotButtonScript
    {
        /// <summary>
        /// The display starts in the overview.
        /// </summary>
        public bool IsOveriew = true;

        void Start()
        {
            // Finds the icon, which TurnOnButton and TurnOffOButton both need before they are
            // called.
            SetupSnapShotButton();
        }

        void OnClick()
        {
            ConfigurationFilesLoader.SnapShotButtonPanel_Instance.TrackupButton.TurnOffTrackUpButton();
            ConfigurationFilesLoader.Overview_Instance.enabled = true;
            IsOveriew = true;
            TurnOnButton();
        }

        public void TurnOffOverviewButton()
        {
            IsOveriew = false;
            TurnOffOButton();
        }
    }
}
