/*
 * Workflow made of process nodes, with a name, a start node and a current node; both nodes have
 * setters, and nothing in this contract checks that they belong to Nodes.
 */
namespace PortalBuilder.Model
{
    /// <summary>
    /// 处理程序
    /// </summary>
    public interface IPortalProcess : IBaseModel
    {
        string ProcessName
        {
            get;
            set;
        }

        IProcessNodeCollection Nodes
        {
            get;
            set;
        }

        IProcessNode StartNode
        {
            get;
            set;
        }

        IProcessNode CurrentNode
        {
            get;
            set;
        }
    }
}
