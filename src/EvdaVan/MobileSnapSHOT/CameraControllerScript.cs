using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class CameraControllerScript : MonoBehaviour
    {
        public static bool isTransition;

        public Camera OverviewCamera;
        public Camera TrackupCamera;
        /// <summary>
        /// Lowest height above the flight plan that zooming leaves a camera at.
        /// </summary>
        public float MinCameraDistance = 5f;
        public bool OnPanel;

        public camera_views CurrentView
        {
            get { return ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode ? camera_views.TRACKUP : camera_views.OVERVIEW; }
        }

        void LateUpdate()
        {
            // Only the current view's camera stays active, so it is the one Camera.main gives.
            OverviewCamera.gameObject.SetActive(CurrentView == camera_views.OVERVIEW);
            TrackupCamera.gameObject.SetActive(CurrentView == camera_views.TRACKUP);
        }

        public Camera GetCurrentViewingCamera()
        {
            return CurrentView == camera_views.TRACKUP ? TrackupCamera : OverviewCamera;
        }

        public float GetCameraDistance()
        {
            return GetCurrentViewingCamera().transform.position.y - FlyPlanStrip.Height;
        }

        /// <summary>
        /// Moves the current camera that much closer to the flight plan, farther when negative.
        /// </summary>
        public void Zoom(float distance)
        {
            Camera camera = GetCurrentViewingCamera();
            float previousDistance = GetCameraDistance();
            float newDistance = Mathf.Max(previousDistance - distance, MinCameraDistance);

            Vector3 position = camera.transform.position;
            position.y = FlyPlanStrip.Height + newDistance;
            camera.transform.position = position;

            if (camera.orthographic)
            {
                camera.orthographicSize *= newDistance / previousDistance;
            }
        }

        public void SetAutoTrackupViewMode()
        {
            ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode = true;
            isTransition = false;
        }
    }
}
