/*
 * One planned photo: its strip and photo ids and its world position, whose y FlyPlanLoader sets to
 * FlyPlanStrip.Height.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class PhotoPosition
    {
        public int stripId;
        public int photoId;
        public Vector3 position;
    }
}
