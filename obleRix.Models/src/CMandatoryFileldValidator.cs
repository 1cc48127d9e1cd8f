using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Checks that the control it names has a value.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CMandatoryFileldValidator : CBaseValidator, IMandatoryFileldValidator
    {
        protected string m_ControlID = string.Empty;

        public CMandatoryFileldValidator()
        {
        }

        public string ControlID
        {
            get { return m_ControlID; }
            set { m_ControlID = value; }
        }
    }
}
