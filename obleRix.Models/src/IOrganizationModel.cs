/*
 * Bundles one organisation with its units and its people as a single model.
 */
namespace PortalBuilder.Model
{
    public interface IOrganizationModel : IBaseModel
    {
        IOrganization Organization { get; set; }

        IOrganizationUnitCollection OrganizationUnits { get; set; }

        IPersonCollection Persons { get; set; }

    }
}
