/*
 * A toolbar entry's name and its shown and enabled flags; being Serializable lets lists of entries
 * show in the Inspector.
 */
namespace EvdaVan.MobileSnapSHOT
{
    [System.Serializable]
    public class ToolBarButton
    {
        public string name;
        public bool shown;
        public bool enabled;
    }
}
