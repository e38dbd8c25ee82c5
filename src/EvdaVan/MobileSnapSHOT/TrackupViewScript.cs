using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class TrackupViewScript : MonoBehaviour
    {
        public bool TrackUpMode;
        public bool IsUpdateOnlinePhotos;

        public float TrackupHeight = 50f;
        public float ThirdPersonDistance = 20f;
        public float ThirdPersonHeight = 10f;

        /// <summary>
        /// Puts the track-up camera over the airplane, raised by the line distance.
        /// </summary>
        public void SetTrackupCamera(float lineDistance)
        {
            Vector3 airplanePosition = ConfigurationFilesLoader.AirplaneController_Instance.transform.position;
            ConfigurationFilesLoader.CameraController_Instance.TrackupCamera.transform.position =
                airplanePosition + new Vector3(0f, TrackupHeight + lineDistance, 0f);
        }

        /// <summary>
        /// Puts the track-up camera behind and above the airplane, along its forward direction.
        /// </summary>
        public void EnterThirdPerson()
        {
            Transform airplane = ConfigurationFilesLoader.AirplaneController_Instance.transform;
            ConfigurationFilesLoader.CameraController_Instance.TrackupCamera.transform.position =
                airplane.position - airplane.forward * ThirdPersonDistance + new Vector3(0f, ThirdPersonHeight, 0f);
        }
    }
}
