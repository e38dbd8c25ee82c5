/*
 * Adds nothing to ConfigurablePanelScript; the separate type marks the photo panel.
 */
namespace EvdaVan.MobileSnapSHOT
{
    public class PhotoPanelScript : ConfigurablePanelScript
    {
    }
}
