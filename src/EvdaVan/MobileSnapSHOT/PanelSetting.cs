/*
 * Holds the panel scale container; each PanelSetting starts with an empty one.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public class PanelSetting
    {
        public PanelInfoContainer PanelInfoContainer = new PanelInfoContainer();
    }
}
