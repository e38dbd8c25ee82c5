/*
 * Start reads the CSV into one list of photo positions and groups consecutive lines with the same
 * strip id into strips that hold index ranges into that list. It averages the positions into a
 * centre and gives each strip an axis-aligned box collider, whose name GetStripColliderInfo can
 * split back into ids. Awake makes the root objects first, and per-leg parents for updated photos
 * are made on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace EvdaVan.MobileSnapSHOT
{
    public class FlyPlanLoader : MonoBehaviour
    {
        public class BoolRecord
        {
            public bool is_PSU_job;
        }

        public static BoolRecord globBoolRecord = new BoolRecord();

        /// <summary>
        /// CSV of the planned photos, one a line after a header: strip,photo,x,z
        /// </summary>
        public string FlightPlanFile;
        public int FlightPlanId;

        /// <summary>
        /// Photos stay in file order; strip index ranges and GetSelectedPhotos index into this
        /// list, so reordering it breaks them.
        /// </summary>
        public List<PhotoPosition> photoPositions = new List<PhotoPosition>();
        public List<FlyPlanStrip> strips = new List<FlyPlanStrip>();
        public Vector3 FlightPlanCenterPos;

        public List<PhotoPosition> photoUpdatePositions = new List<PhotoPosition>();
        public int UpdatePhotoMAX;
        public Material BlueMaterial;

        public GameObject parentUpdatedPhotoXsGameObject;
        private Dictionary<int, Transform> legParents = new Dictionary<int, Transform>();
        private GameObject flightPlanGo;

        void Awake()
        {
            parentUpdatedPhotoXsGameObject = new GameObject("Updated Photos");
            flightPlanGo = new GameObject("Flight Plan");
        }

        void Start()
        {
            string[] lines = File.ReadAllLines(FlightPlanFile);
            FlyPlanStrip strip = null;
            Vector3 sum = Vector3.zero;

            // Skips the header; a strip's photos are on consecutive lines.
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Split(',');
                PhotoPosition photo = new PhotoPosition();
                // Each line needs four comma-separated numbers; a blank or short line throws here
                // or on the lines just below.
                photo.stripId = int.Parse(values[0], CultureInfo.InvariantCulture);
                photo.photoId = int.Parse(values[1], CultureInfo.InvariantCulture);
                // The file gives only x and z; the height comes from FlyPlanStrip.Height as it
                // stands when Start runs.
                photo.position = new Vector3(float.Parse(values[2], CultureInfo.InvariantCulture), FlyPlanStrip.Height,
                    float.Parse(values[3], CultureInfo.InvariantCulture));

                // A new strip starts whenever the id changes. Ids 1,1,2,2 give strip 1 over
                // indices 0 to 1 and strip 2 over 2 to 3. An id that comes back later, as in
                // 1,2,1, makes a second strip with the same legId.
                if (strip == null || strip.legId != photo.stripId)
                {
                    strip = new FlyPlanStrip();
                    strip.legId = photo.stripId;
                    strip.firstPhotoIndex = photoPositions.Count;
                    strips.Add(strip);
                }
                strip.lastPhotoIndex = photoPositions.Count;

                photoPositions.Add(photo);
                sum += photo.position;
            }

            // With no data lines the count is 0, and the centre becomes NaN.
            FlightPlanCenterPos = sum / photoPositions.Count;
            SetAllPlannedPhotoNormalView();

            foreach (FlyPlanStrip s in strips)
            {
                Vector3 start = photoPositions[s.firstPhotoIndex].position;
                Vector3 end = photoPositions[s.lastPhotoIndex].position;

                GameObject colliderGo = new GameObject("Strip Collider " + s.legId + "_" + FlightPlanId + "_" + photoPositions[s.firstPhotoIndex].photoId);
                colliderGo.AddComponent<BoxCollider>();
                // The scale set below is local, so the box matches the strip only while this
                // object is unscaled and unrotated.
                colliderGo.transform.parent = transform;
                // A strip from (0,h,0) to (10,h,40) gets its box at (5,h,20) with scale (11,1,41).
                // The box is not rotated, so a diagonal strip is covered by its whole bounding
                // rectangle.
                colliderGo.transform.position = (start + end) / 2;
                // the box spans the strip, one unit wider than its photos
                colliderGo.transform.localScale = new Vector3(Mathf.Abs(end.x - start.x) + 1, 1, Mathf.Abs(end.z - start.z) + 1);
            }
        }

        public Transform GetSubFlightPlanUpdatedPhotosParent(int legId)
        {
            Transform leg;
            if (!legParents.TryGetValue(legId, out leg))
            {
                leg = new GameObject("Leg " + legId).transform;
                leg.parent = parentUpdatedPhotoXsGameObject.transform;
                legParents[legId] = leg;
            }
            return leg;
        }

        public void SetAllPlannedPhotoNormalView()
        {
            foreach (FlyPlanStrip s in strips)
            {
                s.show = true;
                s.displayedFirstPhotoIndex = s.firstPhotoIndex;
                s.displayedLastPhotoIndex = s.lastPhotoIndex;
            }
        }

        public void SetFlightPlanObjectPosition(Vector3 position)
        {
            flightPlanGo.transform.position = position;
        }
    }
}
