/*
 * Model designer whose edited element is a settable data view group.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IDataViewGroupModelDesigner : IModelDesigner
    {
        IDataViewGroup DataViewGroup { get; set; }
    }
}
