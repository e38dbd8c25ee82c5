/*
 * A toolbar button that switches the camera into third-person view while track-up mode is on. The
 * static IsThirdPerson flag is shared with the track-up button, which clears it. LateUpdate keeps
 * the icon in step with the track-up view and drops third person when track-up ends.
 */
using EvdaVan.MobileSnapSHOT;
using UnityEngine;


namespace EvdaVan.MobileSnapSHOT
{
    public class ThirdPersonButtonScript : SnapShotButtonScript
    {
        public static bool IsThirdPerson = false;

        bool prevIsRunStarted;

	    // Use this for initialization
	    void Start () 
        {
	        SetupSnapShotButton();
            EnableButtonIcon(false);
	    }
	
	    // Update is called once per frame
	    void Update () 
        {
            UpdateButton();
	    }

        /// <summary>
        /// Runs after all Update calls, so it sees this frame's track-up changes. The icon shows
        /// only in track-up mode.
        /// </summary>
        void LateUpdate()
        {
            if (ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode)
            {
                EnableButtonIcon(true);
                if(IsThirdPerson)
                {
                    TurnOnButton();
                }
                else
                {
                    TurnOffOButton();
                }
            }
            else
            {
                EnableButtonIcon(false);
            }

            if(!ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode && IsThirdPerson)
            {
                IsThirdPerson = false;
            }
        }

        /// <summary>
        /// Does nothing if already in third person. Otherwise it leaves overview, sets the flag
        /// before EnterThirdPerson, and clears the track-up button's IsTrackup.
        /// </summary>
        void OnClick()
        {
            if (!IsThirdPerson)
            {
                
                ConfigurationFilesLoader.Overview_Instance.ExitOverviewRunView();
                ConfigurationFilesLoader.SnapShotButtonPanel_Instance.OverviewButton.TurnOffOverviewButton();

                IsThirdPerson = true;
                ConfigurationFilesLoader.TrackupView_Instance.EnterThirdPerson();
                ConfigurationFilesLoader.SnapShotButtonPanel_Instance.TrackupButton.IsTrackup = false;
                ConfigurationFilesLoader.TrackupView_Instance.IsUpdateOnlinePhotos = true;
                if(ConfigurationFilesLoader.TrackupView_Instance.IsUpdateOnlinePhotos)
                {
                    CameraControllerScript.isTransition = true;
                }
                
            }
        }

        /// <summary>
        /// Same switch as OnClick, but without the online photo update or the camera transition.
        /// </summary>
        public void SetThirdPersonCamera()
        {
            ConfigurationFilesLoader.Overview_Instance.ExitOverviewRunView();
            ConfigurationFilesLoader.SnapShotButtonPanel_Instance.OverviewButton.TurnOffOverviewButton();

            IsThirdPerson = true;
            ConfigurationFilesLoader.TrackupView_Instance.EnterThirdPerson();
            ConfigurationFilesLoader.SnapShotButtonPanel_Instance.TrackupButton.IsTrackup = false;
        }
    }
}
