/*
 * Named navigation tree with a read-only root node and a string ID.
 */
namespace PortalBuilder.Model
{
    public interface INavigationModel : IBaseModel
    {
        string Name
        {
            get;
            set;
        }

        INavigationNode RootNode
        {
            get;
        }

        string STR_ID
        {
            get;
            set;
        }
    }
}
