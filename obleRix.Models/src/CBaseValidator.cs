using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the validators placed on a page; a validator that has not checked anything counts as
    /// valid.
    /// </summary>
    [Serializable]
    public class CBaseValidator : CPortalControl, IBaseValidator
    {
        protected string m_ErrorMessage = string.Empty;
        protected bool m_IsValid = true;

        public CBaseValidator()
        {
        }

        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
            set { m_IsValid = value; }
        }

        /// <summary>
        /// The page designer checks nothing; the runtime validator does.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
