/*
 * A toolbar button for track-up view that also keeps the camera in either overview or track-up
 * mode. Each frame, Update fetches the trackup toolbar entry, and LateUpdate uses it to show or
 * hide the icon and collider and lights the button from IsTrackup. When neither the overview
 * button nor track-up mode is on, LateUpdate turns track-up on again, so one of the two modes is
 * restored each frame.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class TrackUpButtonScript : SnapShotButtonScript
    {
        public GameObject ThirdPersonCameraButton;
        public bool IsTrackup = false;
        public bool IsSelectLineFromServer;

        private BoxCollider _boxCollider;
        // Use this for initialization
        void Start()
        {
            SetupSnapShotButton();
            EnableButtonIcon(false);
            _boxCollider = GetComponent<BoxCollider>();
        }

        // Update is called once per frame
        void Update()
        {
            // Fetched anew each frame before UpdateButton, so the entry LateUpdate reads is
            // current.
            toolbarButton = ConfigurationFilesLoader.ToolBar_Instance.GetButtonByName("trackup");

            UpdateButton();
        }

        void LateUpdate ()
        {
            if (toolbarButton.shown)
            {
                EnableButtonIcon(true);
                if(!_boxCollider.enabled)
                {
                    _boxCollider.enabled = true;
                }
                if (IsTrackup)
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
                // The collider is turned off along with the icon, so the hidden button takes no
                // clicks.
                EnableButtonIcon(false);
                if(_boxCollider.enabled)
                {
                    _boxCollider.enabled = false;
                }

                // The toolbar entry is hidden and a run is still marked started, with no track-up,
                // overview-track-up, third-person or demo mode active. That means the run ended
                // without cleanup, so ExitRun is called here.
                if (ConfigurationFilesLoader.SnapShotInteraction_Instance.IsRunStarted && !ConfigurationFilesLoader.Overview_Instance.IsTrackupOverviewMode && !IsTrackup && !ThirdPersonButtonScript.IsThirdPerson && !ConfigurationFilesLoader.IsDemoMode)
                {
                    Debug.Log("Run has been completed or aborted! But client missed the ExitRun() signal-cleanup, need to call ExitRun()");
                    ConfigurationFilesLoader.SnapShotInteraction_Instance.ExitRun();
                }
            }

            // Because of this check, TurnOffTrackUpButton only lasts until the next LateUpdate
            // unless the overview button is on.
            if (!ConfigurationFilesLoader.SnapShotButtonPanel_Instance.OverviewButton.IsOveriew && !ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode)
            {
                ConfigurationFilesLoader.CameraController_Instance.SetAutoTrackupViewMode();
                TurnOnTrackUpButton();
            }
        }

        /// <summary>
        /// A press while already in track-up does nothing. Otherwise track-up is set up, online
        /// photos are refreshed and a camera transition is flagged.
        /// </summary>
        void OnClick()
        {
            if (!IsTrackup)
            {
                ConfigurationFilesLoader.Overview_Instance.ExitOverviewRunView();
                TurnOnTrackUpButton();
                ConfigurationFilesLoader.SnapShotButtonPanel_Instance.OverviewButton.TurnOffOverviewButton();

                ThirdPersonButtonScript.IsThirdPerson = false;
                IsTrackup = true;
                ConfigurationFilesLoader.TrackupView_Instance.IsUpdateOnlinePhotos = true;
                CameraControllerScript.isTransition = true;
            }
        }

        public void TurnOffTrackUpButton()
        {
            ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode = false;
            ThirdPersonButtonScript.IsThirdPerson = false;
            IsTrackup = false;
        }

        /// <summary>
        /// Leaves overview, enables the track-up view and places its camera from the airplane's
        /// distance to the line, then sets the flags.
        /// </summary>
        public void TurnOnTrackUpButton()
        {
            ConfigurationFilesLoader.Overview_Instance.ExitOverviewRunView();
            ConfigurationFilesLoader.SnapShotButtonPanel_Instance.OverviewButton.TurnOffOverviewButton();

            ConfigurationFilesLoader.TrackupView_Instance.enabled = true;
            ConfigurationFilesLoader.TrackupView_Instance.SetTrackupCamera(
                ConfigurationFilesLoader.AirplaneController_Instance.GetLineToAirplaneDistance());
            ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode = true;
            ThirdPersonButtonScript.IsThirdPerson = false;
            IsTrackup = true;
        }
    }
}
