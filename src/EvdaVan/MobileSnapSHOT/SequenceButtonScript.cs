using UnityEngine;
using System.Collections.Generic;

namespace EvdaVan.MobileSnapSHOT
{
    public class SequenceButtonScript : MonoBehaviour
    {
        public static List<int> FlyingSequence = new List<int>();

        /// <summary>
        /// Adds the strip to the flying sequence; a strip already in it is left as it is.
        /// </summary>
        public static void AddLineToSequence(int stripId, Vector3 point, int photoId)
        {
            if (FlyingSequence.Contains(stripId))
            {
                return;
            }
            FlyingSequence.Add(stripId);
            Debug.Log("Sequence: added strip " + stripId + " (photo " + photoId + ", at " + point + ") as number " + FlyingSequence.Count);
        }

        void OnClick()
        {
            SnapShotInteraction snapShotInteraction = ConfigurationFilesLoader.SnapShotInteraction_Instance;
            snapShotInteraction.IsPickSequence = !snapShotInteraction.IsPickSequence;
        }
    }
}
