namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// One strip (leg) of the flight plan; the indices point into FlyPlanLoader.photoPositions.
    /// </summary>
    public class FlyPlanStrip
    {
        public static float Height;

        public bool show;
        public int legId;
        public int firstPhotoIndex;
        public int lastPhotoIndex;
        public int displayedFirstPhotoIndex;
        public int displayedLastPhotoIndex;

        /// <summary>
        /// "Strip Collider 3_0_11" gives { "3", "0", "11" }: strip, flight plan and photo ids.
        /// </summary>
        public static string[] GetStripColliderInfo(string name)
        {
            return name.Substring("Strip Collider ".Length).Split('_');
        }
    }
}
