/*
 * Node of a navigation tree that points to a portal page and has a name, description, image path
 * and string ID. ParentNode, Nodes and Navigation are all settable, so whoever changes them must
 * keep parent, child and owner links consistent. The node takes part in both IRequestPermissions
 * and IRequestPermissions2.
 */
namespace PortalBuilder.Model
{
    public interface INavigationNode : IRequestPermissions, IBaseModel, IRequestPermissions2, IPortalMultiLangNames
    {
        string Name
        {
            get;
            set;
        }

        IPortalPage Page
        {
            get;
            set;
        }

        INavigationNode ParentNode
        {
            get;
            set;
        }

        INavigationModel Navigation
        {
            get;
            set;
        }

        INavigationNodeCollection Nodes
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        string ImagePath
        {
            get;
            set;
        }

        string STR_ID
        {
            get;
            set;
        }
    }
}
