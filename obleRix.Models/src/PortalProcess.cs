/*
 * One workflow process, holding a name, the collection of its nodes, a start node and a current
 * node. The constructor gives the start and current nodes two separate new nodes and points both
 * back at this process. The node collection starts empty and does not contain those two nodes. The
 * setters replace references as given; they do not set the new node's Process or add it to Nodes.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 工作流定义实体.
    /// </summary>
    [Serializable]
    public class PortalProcess : CBaseModel, IPortalProcess
    {

        private string m_ProcessName = string.Empty;

        private IProcessNodeCollection m_ProcessNodeCollection = new ProcessNodeCollection();

        private IProcessNode m_StartNode = new ProcessNode();

        private IProcessNode m_CurrentNode = new ProcessNode();

        public PortalProcess()
        {
            // This is done in the constructor because field initializers cannot refer to this.
            m_StartNode.Process = this;
            m_CurrentNode.Process = this;
        }

      
        /// <summary>
        /// 流程名称
        /// </summary>
        public string  ProcessName
        {
            get
            {
                return m_ProcessName;
            }
            set
            {
                m_ProcessName = value;
            }
        }

        public IProcessNodeCollection Nodes
        {
            get
            {
                return m_ProcessNodeCollection;
            }
            set
            {
                m_ProcessNodeCollection = value;
            }
        }

        /// <summary>
        /// 起始节点
        /// </summary>
        public IProcessNode StartNode
        {
            get
            {
                return m_StartNode;
            }
            set
            {
                m_StartNode = value;
            }
        }

        /// <summary>
        /// 当前节点
        /// </summary>
        public IProcessNode CurrentNode
        {
            get
            {
                return m_CurrentNode;
            }
            set
            {
                m_CurrentNode = value;
            }
        }
    }
}
