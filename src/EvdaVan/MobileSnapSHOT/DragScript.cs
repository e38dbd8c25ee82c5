/*
 * Keeps a static drag flag with a read-only IsDrag view; writers set the public isDrag field
 * directly.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class DragScript : MonoBehaviour
    {
        public static bool isDrag;

        public static bool IsDrag
        {
            get { return isDrag; }
        }
    }
}
