/*
 * Unit within an organisation that forms a tree through Parent and Units. Members are stored as a
 * list of integer person IDs rather than IPerson objects, and IPersonCollection.GetPersonById can
 * turn those IDs back into people.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IOrganizationUnit : IBaseModel
    {
        string ID
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        IOrganization Organization
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        List<int> PersonIds
        {
            get;
            set;
        }

        IOrganizationUnitCollection Units { get; }

        IOrganizationUnit Parent { get; set; }
    }
}
