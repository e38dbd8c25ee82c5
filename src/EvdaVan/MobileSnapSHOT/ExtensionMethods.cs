/*
 * Helpers on Unity types: a horizontal distance that ignores height, a material colour setter, an
 * exact colour comparison and a lookup of a child's sprite.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public static class ExtensionMethods
    {
        public static float squaredDistanceToInXandZ(this Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dz = a.z - b.z;
            // Squared, so no square root is taken; (0,5,0) and (3,-2,4) give 9 + 16 = 25, and y
            // plays no part.
            return dx * dx + dz * dz;
        }

        public static void setColor(this GameObject go, Color color)
        {
            go.GetComponent<MeshRenderer>().material.color = color;
        }

        public static bool EqualsToThisColor(this Color32 a, Color32 b)
        {
            // All four bytes must match, alpha included.
            return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
        }

        public static UISprite FindChildUISprite(this GameObject go, string name)
        {
            return go.transform.FindChild(name).GetComponent<UISprite>();
        }
    }
}
