/*
 * Extends IModelDesigner with Delete, Add, Copy and Cut of one IPortalControl, each returning a
 * bool.
 */
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface IPageModelDesigner: IModelDesigner
    {
        bool Delete(IPortalControl portalControl);
        bool Add(IPortalControl portalControl);
        bool Copy(IPortalControl portalControl);
        bool Cut(IPortalControl portalControl);
    }
}
