/*
 * Restarts the alpha tween on a game object, then plays it forward or in reverse.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public static class NGUIExtensions
    {
        public static void ResetAndPlayOnceTweenForward(GameObject go, tween_types type)
        {
            // Whatever type is passed, the object's TweenAlpha is fetched; if the object has none,
            // tween is null and the next line throws.
            TweenAlpha tween = GetTween(go, type);
            // Resetting first makes the tween start over even if it was stopped partway or had
            // finished.
            tween.ResetToBeginning();
            tween.PlayForward();
        }

        public static void ResetAndPlayOnceTweenReverse(GameObject go, tween_types type)
        {
            TweenAlpha tween = GetTween(go, type);
            tween.ResetToBeginning();
            tween.PlayReverse();
        }

        // ALPHA is the only tween type so far.
        private static TweenAlpha GetTween(GameObject go, tween_types type)
        {
            return go.GetComponent<TweenAlpha>();
        }
    }
}
