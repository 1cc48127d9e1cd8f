/*
 * Contract for a portal page that names a data group and returns one row.
 */
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    public interface IPortalSelectPage : IPortalPage
    {
        string DataGroup { get; set;}
        IDGRow GetRow();
    }
}
