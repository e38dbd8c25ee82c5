using System.Collections.Generic;
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class PanelInfoContainer
    {
        /// <summary>
        /// The last scale set for each panel, by panel name.
        /// </summary>
        public Dictionary<string, float> PanelScales = new Dictionary<string, float>();

        public void SetPanelScale(GameObject panel, float scale)
        {
            panel.transform.localScale = new Vector3(scale, scale, scale);
            PanelScales[panel.name] = scale;
        }
    }
}
