/*
 * Leaving the overview clears the track-up overview flag and disables this component; the overview
 * button enables it again.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class OverviewScript : MonoBehaviour
    {
        public bool IsTrackupOverviewMode;

        public void ExitOverviewRunView()
        {
            IsTrackupOverviewMode = false;
            enabled = false;
        }
    }
}
