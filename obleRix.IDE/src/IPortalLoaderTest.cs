/*
 * Pad contract holding a CPortal and an IPortalPage, where GetPortal takes a file name and GetPage
 * a page name.
 */
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface IPortalLoaderTest : IPadContent
    {
        CPortal Portal{get;set;}
        
        IPortalPage PortalPage{get;set;}
        CPortal GetPortal(string fileName);
        
        IPortalPage GetPage(string pageName);

    }
    
}
