using System.Windows.Forms;
using PortalBuilder.Base;

namespace obleRix.IDETranslator
{
    /// <summary>
    /// Text editor of a language cell; it is told the language of the cell it edits.
    /// </summary>
    public class StringIDEditingControl : DataGridViewTextBoxEditingControl
    {
        private Language m_Language = null;

        public StringIDEditingControl()
            : base()
        {
        }

        public Language Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }
    }
}
