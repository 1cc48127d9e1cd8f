/*
 * Named filter referring to its data group by string, with entries held in a
 * DGFilterItemCollection that cannot be replaced through this contract.
 */
namespace PortalBuilder.Model
{
    public interface IDGFilter : IBaseModel
    {
        DGFilterItemCollection Filter { get; }
        string FilterName
        {
            get;
            set;
        }

        string DataGroup
        {
            get;
            set;
        }
    }
}
