/*
 * Holds only the ferry-mode flag for other scripts to read.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class FerryPlanLoader : MonoBehaviour
    {
        public bool IsFerryMode;
    }
}
