/*
 * Panel behaviour shared by its subclasses. Edit mode is a flag, and the "Edit List" child only
 * follows it when SetActiveList runs. Size changes go through the current panel setting, so each
 * new scale is also recorded under the panel's name. Showing and hiding work on the panel's
 * children.
 */
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    /// <summary>
    /// What the photo and navigation panels share: edit mode with its "Edit List" child, grouping,
    /// the "Highlight" child, size within a range and dragging.
    /// </summary>
    public class ConfigurablePanelScript : MonoBehaviour
    {
        public bool isEdit;
        public bool isGrouped;
        public float MinSize = 0.5f;
        public float MaxSize = 2f;

        public void ToggleEditMode()
        {
            // Only flips the flag; call SetActiveList afterwards to make the Edit List match.
            isEdit = !isEdit;
        }

        public void TurnOffEditMode()
        {
            isEdit = false;
            // Applied at once, unlike ToggleEditMode.
            SetActiveList();
        }

        public void SetActiveList()
        {
            transform.FindChild("Edit List").gameObject.SetActive(isEdit);
        }

        public void EnableHighlights(bool enable)
        {
            transform.FindChild("Highlight").gameObject.SetActive(enable);
        }

        public void ChangePanelSize(float amount)
        {
            // Only the x scale is read, because SetPanelScale keeps all three axes equal; e.g. 1.9
            // plus 0.25 gives 2.15, which is clamped to MaxSize 2.
            float size = Mathf.Clamp(transform.localScale.x + amount, MinSize, MaxSize);
            // Set through the container rather than on localScale here, so SaveLoadSettings can
            // later save the scale under this panel's name.
            ConfigurationFilesLoader.Instance.CurrentPanelSetting.PanelInfoContainer.SetPanelScale(gameObject, size);
        }

        public void ResetPanel()
        {
            NGUITools.SetActiveChildren(gameObject, true);
            // Turning every child on also shows the Edit List, so this hides it again unless
            // isEdit is set.
            SetActiveList();
        }

        public void HidePanel()
        {
            NGUITools.SetActiveChildren(gameObject, false);
        }

        public void SetDraggable(bool enable)
        {
            GetComponent<UIDragObject>().enabled = enable;
        }
    }
}
