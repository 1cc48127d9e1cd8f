/*
 * Abstract base for workflow actions. By default an action reports the name "Action", has no
 * configuration, fails on Execute and declines to show a configuration. Subclasses override these
 * members and must supply Config.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 工作流基本事件类.
    /// </summary>
    [Serializable]
    public    abstract class CAction : CBaseModel ,IAction  
    {

        protected bool m_bHasConfig = false;
        protected string m_ActionName = "Action";

        public CAction()
        { 
        }

        #region IAction 成员

        public virtual string ActionName
        {
            get { return m_ActionName; }
        }

        /// <summary>
        /// Because this returns false by default, NodeTransition.Start stops at any action that
        /// does not override it.
        /// </summary>
        public virtual bool Execute(INodeTransition NodeTransition)
        {
            return false;
        }
        public virtual bool HasConfig
        {
            get { return m_bHasConfig; }
        }

        public abstract IActionConfig Config
        {
            get;
            set;
        }

        public virtual bool ShowConfig(INodeTransition nodeTransition)
        {
           return false;
        }

        public virtual void CleanUpResources()
        {
            
        }
        #endregion
    }
}
