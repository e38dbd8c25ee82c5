/*
 * Tween kinds for NGUIExtensions, which uses TweenAlpha whatever value is passed.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public enum tween_types
    {
        ALPHA
    }
}
