/*
 * Pad contract over a PortalPageCollection with a settable SelectedPage, page delete, rename, open
 * and Refresh calls; directory calls take nodes typed as object, leaving their concrete type to
 * the implementer.
 */
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface IPagesPad : IPadContent
    {
        PortalPageCollection Pages
        {
            get;
            set;
        }

        IPortalPage SelectedPage
        {
            get;
            set;
        }

        void DeletePage(IPortalPage page);
        
        void RenamePage(IPortalPage page);

        void Refresh();
                
        void OpenSelectedPage();
        void AddDirectory(object ParentNode, string Name);
        
        void DeleteDirectory(object Node);
        
        void RenameDirectory(object Node);

    }
}
