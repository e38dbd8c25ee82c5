/*
 * Names the two camera views, overview and track-up.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public enum camera_views
    {
        OVERVIEW,
        TRACKUP
    }
}
