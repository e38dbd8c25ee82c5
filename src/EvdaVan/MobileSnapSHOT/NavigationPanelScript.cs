/*
 * Adds nothing to ConfigurablePanelScript; the separate type marks the navigation panel.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public class NavigationPanelScript : ConfigurablePanelScript
    {
    }
}
