/*
 * Turns pinch gestures into camera zoom and publishes a static IsPinch flag for other scripts.
 * OnPinch stores the camera position and zoom direction when a pinch starts, zooms on each update
 * unless track-up mode is on, and stamps the release time when it ends. Update then clears IsPinch
 * once ReleaseTime seconds have passed since that release.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
	public class PinchToZoom : MonoBehaviour
	{
        /// <summary>
        /// Shared by all instances; true from a pinch start until ReleaseTime seconds after the
        /// pinch ends.
        /// </summary>
        public static bool IsPinch = false;

		public float PinchScale;

		public bool IsZoomIn;
		public float ZoomSpeed = 2.0f;
		public float ZoomSpeedScaler = 0.01f;
		public float ZoomSpeedMin = 0.01f;
		public float ZoomSpeedMax = 100.0f;

        public float ReleaseTime = 1.0f;

        public float PinchScaler;

        private bool isInverseZoom;

        void Start()
        {
            isInverseZoom = true;
        }

		private float prevReleaseTime;
        Vector3 pinchPosition;
		private bool isReleased;

		void Update()
		{
            if (isReleased && (UnityEngine.Time.time - prevReleaseTime) > ReleaseTime)
            {
				isReleased = false;
				IsPinch = false;
            }
		}

		void OnPinch(PinchGesture gesture)
		{
			var phase = gesture.Phase;

			if (phase == ContinuousGesturePhase.Started)
			{
                IsPinch = true;
                isReleased = false;
                pinchPosition = Camera.main.transform.position;

                // The zoom direction is fixed by the sign of the first delta; a zero delta counts
                // as zoom out.
                if(gesture.Delta > 0)
                {
                    IsZoomIn = true;
                }
                else
                {
                    IsZoomIn = false;
                }
			}

			if (phase == ContinuousGesturePhase.Updated)
			{
				DragScript.isDrag = false;

                if(!ConfigurationFilesLoader.TrackupView_Instance.TrackUpMode)
                {
					if(IsZoomIn)
					{
						ConfigurationFilesLoader.FlyPlanLoader_Instance.SetFlightPlanObjectPosition(new Vector3(pinchPosition.x, FlyPlanStrip.Height, pinchPosition.z));
					}

                    // Speed grows with camera distance: at distance 500, 500 * 0.01 = 5, which
                    // lies inside 0.01..100, so it stays 5 and becomes -5 after inversion.
                    ZoomSpeed = Mathf.Clamp(ConfigurationFilesLoader.CameraController_Instance.GetCameraDistance() * ZoomSpeedScaler, ZoomSpeedMin, ZoomSpeedMax);
					
                    if(isInverseZoom)
                    {
                        ZoomSpeed *= -1.0f;
                    }

                    //Zoom in or zoom out the main camera
					ConfigurationFilesLoader.CameraController_Instance.Zoom(ZoomSpeed * gesture.Delta);
					PinchScale = PinchScaler * gesture.Delta;
                }
			}

			if (phase == ContinuousGesturePhase.Ended)
			{
        		isReleased = true;
        		prevReleaseTime = UnityEngine.Time.time;
			}
		}
	}

}
