using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// Sits on the configuration panel and shows or hides its children.
    /// </summary>
    public class UIConfigCommands : MonoBehaviour
    {
        public static UIConfigCommands Instance;
        public bool IsShow;

        void Awake()
        {
            Instance = this;
        }

        public void ToggleConfigPanel()
        {
            IsShow = !IsShow;
            NGUITools.SetActiveChildren(gameObject, IsShow);
        }

        public void DisableAllPanels()
        {
            IsShow = false;
            NGUITools.SetActiveChildren(gameObject, false);
        }
    }
}
