/*
 * Control linking a data group, named by string, to a grid view control given by ID.
 */
namespace PortalBuilder.Model
{
    public interface IDynamicFilter : IPortalControl
    {
        string DataGroupName {
            get;
            set;
        }

        string DataGridViewID {
            get;
            set;
        }
    }
}
