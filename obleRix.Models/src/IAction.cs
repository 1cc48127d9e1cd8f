/*
 * A workflow step tied to a node transition: Execute and ShowConfig both take the transition and
 * report success as a bool, and CleanUpResources releases what the action holds.
 */
namespace PortalBuilder.Model
{
    public interface IAction : IBaseModel
    {
        string ActionName { get; }
        bool Execute(INodeTransition NodeTransition);

        bool HasConfig { get; }
        bool ShowConfig(INodeTransition nodeTransition);
        IActionConfig Config { get; set; }

        void CleanUpResources();

    }
}
