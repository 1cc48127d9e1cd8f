/*
 * The top-level workflow model. Its constructor fixes the model name to "PortalProcessModel", and
 * it holds a collection of processes that starts empty and that the setter replaces as given.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 工作流定义实体.
    /// </summary>
    [Serializable]
    public class PortalProcessModel :CBaseModel ,IPortalProcessModel 
    {
        private IPortalProcessCollection m_PortalProcessCollection = new PortalProcessCollection();

        public PortalProcessModel()
        {
            m_ModelName = "PortalProcessModel";
        }

        /// <summary>
        /// 流程集合
        /// </summary>
        public IPortalProcessCollection ProcessCollection
        {
            get
            {
                return m_PortalProcessCollection;
            }
            set
            {
                m_PortalProcessCollection = value;
            }
        }
         
    }
}
