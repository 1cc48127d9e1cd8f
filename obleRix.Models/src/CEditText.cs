using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A multi-line text box that edits the value of its bound column.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CEditText : CEditControl, IEditText
    {
        protected string m_TextValue = string.Empty;

        public CEditText()
        {
        }

        public string TextValue
        {
            get { return m_TextValue; }
            set { m_TextValue = value; }
        }
    }
}
