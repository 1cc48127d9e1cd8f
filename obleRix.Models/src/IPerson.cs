/*
 * Person record linked to a user account by integer ID, with name, title, address and e-mail
 * fields; FullName has no setter, so it cannot be assigned through this contract.
 */
namespace PortalBuilder.Model
{
    public interface IPerson : IBaseModel
    {
        int UserAccountID
        {
            get;
            set;
        }

        string FirstName
        {
            get;
            set;
        }

        string LastName
        {
            get;
            set;
        }

        string Title
        {
            get;
            set;
        }

        string Address
        {
            get;
            set;
        }

        string eMail
        {
            get;
            set;
        }
        string FullName
        {
            get;
        }
    }
}
