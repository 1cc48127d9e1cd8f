/*
 * One filter entry pairing an integer role ID with a DBCriteria from PortalBuilder.Base.
 */
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    public interface IDGFilterItem : IBaseModel
    {
        int RoleID
        {
            get;
            set;
        }

        DBCriteria Criteria
        {
            get;
            set;
        }
    }
}
