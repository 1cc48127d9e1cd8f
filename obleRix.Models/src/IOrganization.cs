/*
 * Organisation record with an integer ID, a name, a description and contact fields for address,
 * website, e-mail, phone and fax, all free strings with no format set by the contract; units use a
 * string ID instead.
 */
namespace PortalBuilder.Model
{
    public interface IOrganization : IBaseModel
    {
        int ID
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        string Address
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        string WebSite
        {
            get;
            set;
        }

        string Email
        {
            get;
            set;
        }

        string Phone
        {
            get;
            set;
        }

        string Fax { get; set; }
    }
}
