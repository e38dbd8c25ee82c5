/*
 * Run selection is a flag that a click toggles and that a timer coroutine clears after
 * RunSelectionTime seconds.
 */
using UnityEngine;
using System.Collections;

namespace EvdaVan.MobileSnapSHOT
{
    public class RunSelectButtonScript : MonoBehaviour
    {
        public static RunSelectButtonScript Instance;

        public bool IsRunSelection;
        public float RunSelectionTime = 5f;

        void Awake()
        {
            Instance = this;
        }

        void OnClick()
        {
            IsRunSelection = !IsRunSelection;
        }

        /// <summary>
        /// Run selection ends RunSelectionTime seconds from now.
        /// </summary>
        public void StartRunSelectionTimer()
        {
            // Each call starts another coroutine while earlier ones keep running, so the first to
            // finish clears the flag, even if selection was toggled off and on since.
            StartCoroutine(RunSelectionTimer());
        }

        private IEnumerator RunSelectionTimer()
        {
            yield return new WaitForSeconds(RunSelectionTime);

            IsRunSelection = false;
        }
    }
}
