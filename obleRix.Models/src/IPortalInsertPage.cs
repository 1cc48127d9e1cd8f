/*
 * Page tied to a data group named by string, with IRequestPermissions; GetRow returns a DGrow.
 */
namespace PortalBuilder.Model
{
    public interface IPortalInsertPage : IPortalPage, IRequestPermissions
    {
        string DataGroup
        {
            get;
            set;
        }

        DGrow GetRow();
    }
}
