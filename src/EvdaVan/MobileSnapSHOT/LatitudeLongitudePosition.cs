/*
 * A latitude and longitude pair in doubles; the default value is 0,0.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public struct LatitudeLongitudePosition
    {
        public double latitude;
        public double longitude;
    }
}
