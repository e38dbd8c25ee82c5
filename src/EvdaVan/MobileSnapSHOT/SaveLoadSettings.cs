/*
 * Writes each recorded panel scale to PlayerPrefs under the panel's name, so panels that share a
 * name share one entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public static class SaveLoadSettings
    {
        public static void SaveMobileSettings()
        {
            foreach (KeyValuePair<string, float> panelScale in ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.PanelScales)
            {
                PlayerPrefs.SetFloat(panelScale.Key, panelScale.Value);
            }
            // Writes the preferences to storage now instead of waiting for the application to quit
            // normally.
            PlayerPrefs.Save();
        }
    }
}
