/*
 * Holds the state of map interaction: the run, GPS, line-adjust, sequence-pick and zoom flags, the
 * selected strip with its hit point, and the touch and map cursor objects. Selected photos are
 * read from FlyPlanLoader's list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvdaVan.MobileSnapSHOT
{
    public class SnapShotInteraction : MonoBehaviour
    {
        public bool IsRunStarted;
        public bool IsGPSActive;
        public bool IsAdjustLine;
        public bool IsPickSequence;
        public bool IsInverseZoom;

        public FlyPlanStrip SelectedStrip;
        public Vector3 SelectLineHitPoint;

        public float ZoomDistance = 10f;

        public GameObject TouchCursor;
        public GameObject MapCursor;

        public float GetZoomDistance()
        {
            return ZoomDistance;
        }

        /// <summary>
        /// The selected strip's photos over its displayed range; empty when no strip is selected.
        /// </summary>
        public List<PhotoPosition> GetSelectedPhotos()
        {
            if (SelectedStrip == null)
            {
                return new List<PhotoPosition>();
            }
            // A displayed range of 4 to 7 gives start 4 and count 4, so photos 4, 5, 6 and 7 come
            // back in a new list. A range that runs past the list throws.
            return ConfigurationFilesLoader.FlyPlanLoader_Instance.photoPositions.GetRange(SelectedStrip.displayedFirstPhotoIndex,
                SelectedStrip.displayedLastPhotoIndex - SelectedStrip.displayedFirstPhotoIndex + 1);
        }

        public void ExitRun()
        {
            IsRunStarted = false;
            // Relies on the gage panel found in ConfigurationFilesLoader's Awake.
            ConfigurationFilesLoader.GagePanel_Instance.ResetGages();
        }

        public void DeselectLine()
        {
            // Only the strip reference is cleared; SelectLineHitPoint keeps its last value.
            SelectedStrip = null;
        }

        public void SetTouchCursor(Vector2 screenPosition)
        {
            // Sets the local position, so the screen position is taken in the space of the
            // cursor's parent.
            TouchCursor.transform.localPosition = screenPosition;
        }

        public void MoveCursor(Vector3 point)
        {
            MapCursor.transform.position = point;
        }
    }
}
