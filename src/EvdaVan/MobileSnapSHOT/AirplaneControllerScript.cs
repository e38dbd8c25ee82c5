using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class AirplaneControllerScript : MonoBehaviour
    {
        public Vector3 receivedPosition;
        public bool IsSmoothing;

        /// <summary>
        /// The airplane's distance in x and z from the line through the selected strip's ends,
        /// 0 when no strip is selected.
        /// </summary>
        public float GetLineToAirplaneDistance()
        {
            FlyPlanStrip strip = ConfigurationFilesLoader.SnapShotInteraction_Instance.SelectedStrip;
            if (strip == null)
            {
                return 0f;
            }

            Vector3 start = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[strip.displayedFirstPhotoIndex].position;
            Vector3 end = ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions[strip.displayedLastPhotoIndex].position;
            Vector3 airplane = transform.position;

            float dx = end.x - start.x;
            float dz = end.z - start.z;
            return Mathf.Abs((airplane.z - start.z) * dx - (airplane.x - start.x) * dz) / Mathf.Sqrt(dx * dx + dz * dz);
        }
    }
}
