/*
 * Holds the status panel's heading and cross-track texts, its interval-message flags and the
 * altitude deviation bar, which ResetAltitudeGage empties and hides.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class StatusPanelScript : MonoBehaviour
    {
        public UISprite AltitudeDeviationBar;

        public string HeadingPanelText1;
        public string HeadingPanelText2;
        public string CrossTrackText1;
        public string CrossTrackText2;

        public bool IsIntervalMsgActive;
        public bool IsIntervalMsgClose;

        /// <summary>
        /// Pads with zeros to three digits, e.g. 50 gives "050".
        /// </summary>
        public static string Get3DigitNumberString(int value)
        {
            // The "000" format pads but never cuts: 1234 gives "1234" and -5 gives "-005".
            return value.ToString("000");
        }

        public void ResetAltitudeGage()
        {
            AltitudeDeviationBar.width = 0;
            AltitudeDeviationBar.enabled = false;
        }
    }
}
