/*
 * Workflow edge from StartNode to EndNode, with a name, actions and IRequestPermissions2; Start
 * triggers it and reports success as a bool.
 */
namespace PortalBuilder.Model
{
    public interface INodeTransition : IBaseModel, IRequestPermissions2
    {
        bool Start();

        IProcessNode StartNode
        {
            get;
            set;
        }

        IProcessNode EndNode
        {
            get;
            set;
        }

        IActionCollection Actions
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }
    }
}
