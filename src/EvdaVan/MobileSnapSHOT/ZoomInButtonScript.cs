/*
 * A toolbar zoom button that zooms the camera by the interaction's zoom distance times ZoomScaler,
 * reversed when inverse zoom is set. Update enables or disables the toolbar entry by the current
 * view mode before calling UpdateButton.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class ZoomInButtonScript : SnapShotButtonScript
    {
        public float ZoomScaler = 1f;
    	// Use this for initialization
    	void Start ()
        {
    	    SetupSnapShotButton();
   	    }
    
   	    // Update is called once per frame
   	    void Update ()
        {
            // In track-up mode the last fetched entry is disabled, and in track-up overview it is
            // enabled; otherwise the reduce entry is fetched again. An enabled overview enables
            // the entry in any case.
            if (ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode)
            {
                toolbarButton.enabled = false;
            }
            else if (ConfigurationFilesLoader.Overview_Instance.IsTrackupOverviewMode)
            {
                toolbarButton.enabled = true;
            }
            else
            {
                toolbarButton = ConfigurationFilesLoader.ToolBar_Instance.GetButtonByName("reduce");
            }
            if (ConfigurationFilesLoader.Overview_Instance.enabled)
            {
                toolbarButton.enabled = true;
            }
            UpdateButton();
        }

        /// <summary>
        /// Example: a zoom distance of 40 with ZoomScaler 1 gives 40, or -40 under inverse zoom.
        /// </summary>
        void OnClick()
        {
            float zoomDistance = ConfigurationFilesLoader.SnapShotInteraction_Instance.GetZoomDistance() * ZoomScaler;
            if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsInverseZoom)
            {
                zoomDistance *= -1;
            }

            ConfigurationFilesLoader.CameraController_Instance.Zoom(zoomDistance);
        }
    }
}
