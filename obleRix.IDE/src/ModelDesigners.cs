/*
 * Declares the enum of designer kinds and the handler delegate for window content events.
 */
namespace PortalBuilder.IDE
{
    public enum ModelDesignaersEnum
    {
        /// <summary>
        /// Starts at 0 and each later member counts up by one, so SecurityDesigner is 11.
        /// </summary>
        PortalPage=0,
        PortalInsertPage,
        PortalSelectPage,
        PortalPreviewPage,
        DataGroup,
        LanguageDesigner,
        NavigationModel,
        DataViewGroup,
        PortalProcess,
        LayoutDesigner,
        OrganizationDesigner,
        SecurityDesigner
        
        
    }
    
    
    public delegate void WindowContentEventHandler(object sender, WindowContentEventArgs e);
    

    
}
