/*
 * Model designer that edits one data group and flags whether it is new.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IDataGroupModelDesigner: IModelDesigner
    {
        IDataGroup DataGroup { get; set; }
        bool IsNew { get; set;}
    }
}
