/*
 * Stores what a compare check needs as four strings: the ID of the control to check, and either a
 * second control's ID or a fixed value, joined by an operator. All four start empty, and Validate,
 * inherited from CBaseValidator, checks nothing here.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Compares the value of the control it names with another control or a fixed value.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CCompareValidator : CBaseValidator, ICompareValidator
    {
        protected string m_ControlID = string.Empty;
        protected string m_CompareControlID = string.Empty;
        protected string m_CompareValue = string.Empty;
        /// <summary>
        /// Operator is free text; nothing in this class limits its value.
        /// </summary>
        protected string m_Operator = string.Empty;

        public CCompareValidator()
        {
        }

        public string ControlID
        {
            get { return m_ControlID; }
            set { m_ControlID = value; }
        }

        public string CompareControlID
        {
            get { return m_CompareControlID; }
            set { m_CompareControlID = value; }
        }

        public string CompareValue
        {
            get { return m_CompareValue; }
            set { m_CompareValue = value; }
        }

        public string Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }
    }
}
