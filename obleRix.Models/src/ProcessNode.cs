/*
 * One node of a workflow, holding a name, the page shown at that node, a collection of
 * transitions, and a reference to its process. The process reference stays null until a caller or
 * PortalProcess sets it. Each new node gets its own empty PortalPage and its own empty transition
 * collection.
 */
using System;

namespace PortalBuilder.Model
{
    [Serializable]
    public class ProcessNode : CBaseModel, IProcessNode
    {

        private string m_Name = string.Empty;

        private IPortalPage m_PortalPage = new PortalPage ();

        private INodeTransitionCollection m_NodeTransitionCollection = new NodeTransitionCollection();

        private IPortalProcess m_PortalProcess = null;

        public ProcessNode()
        {
        }

     

        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // The name also becomes the base model name, so the two stay equal as long as
                // names are set through this property.
                m_Name = value;
                m_ModelName = value;
            }
        }

        /// <summary>
        /// 当前对应页面
        /// </summary>
        public IPortalPage Page
        {
            get
            {
                return m_PortalPage;
            }
            set
            {
                m_PortalPage = value;
            }
        }

        /// <summary>
        /// 判断转移线是否可以跳转
        /// </summary>
        /// <returns></returns>
        public INodeTransition Transition()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// 转移线集合
        /// </summary>
        public INodeTransitionCollection TransitionCollection
        {
            get
            {
                return m_NodeTransitionCollection;
            }
            set
            {
                m_NodeTransitionCollection = value;
            }
        }

        /// <summary>
        /// 处理流程
        /// </summary>
        public IPortalProcess Process
        {
            get
            {
                return m_PortalProcess;
            }
            set
            {
                m_PortalProcess = value;
            }
        }
    }
}
