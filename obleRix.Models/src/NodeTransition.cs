/*
 * A workflow transition between a start node and an end node, carrying a list of actions and a
 * list of permission items. Start runs the actions in list order, passing the transition itself,
 * and stops at the first action that returns false. A new transition has its own fresh start and
 * end nodes, not taken from any process, until callers assign them.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 转移线路定义.
    /// </summary>
    [Serializable]
    public class NodeTransition:CBaseModel ,  INodeTransition
    {
        /// <summary>
        /// 转移线路起点
        /// </summary>
        private IProcessNode m_StartNode = new ProcessNode();

        /// <summary>
        /// 转移线路终点
        /// </summary>
        private IProcessNode m_EndNode = new ProcessNode();

        /// <summary>
        /// 事件
        /// </summary>
        private IActionCollection m_Actions = new ActionCollection ();
        private string m_Name = string.Empty;
        private List<IRequestPermissionItem> m_PermissionItems = new List<IRequestPermissionItem>();
        public NodeTransition()
        {
        }

        #region INodeTransition 成员
    
        /// <summary>
        /// Returns true only when every action returns true, which includes the case of no actions
        /// at all. With actions A, B and C where B returns false, C never runs and Start returns
        /// false, while A's effects remain.
        /// </summary>
        public bool Start()
        {
            foreach (IAction iAction in m_Actions )
            {
                if (!iAction.Execute(this)) return false;
            }
            return true;

        }

        /// <summary>
        /// 起始点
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
        /// 终点
        /// </summary>
        public IProcessNode EndNode
        {
            get
            {
                return m_EndNode;
            }
            set
            {
                m_EndNode = value;
            }
        }

        /// <summary>
        /// 事件集合
        /// </summary>
        public IActionCollection Actions
        {
            get
            {
                return m_Actions;
            }
            set
            {
                m_Actions = value;
            }
        }

        /// <summary>
        /// 线路名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Also sets the base model name, as ProcessNode.Name does.
                m_Name = value;
                m_ModelName = value;
            }
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return m_PermissionItems; }
        }
        #endregion
    }
}
