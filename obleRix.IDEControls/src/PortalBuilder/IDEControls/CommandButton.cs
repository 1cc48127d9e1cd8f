/*
 * A small image button whose tool tip comes from a language key: setting ToolTip_STR_ID looks the
 * key up through cydeNex.Language.GetString and shows the result as the button's tool tip.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    public class CommandButton : Button
    {
        private System.ComponentModel.IContainer components = null;
        private ToolTip m_ToolTip = null;
        protected string m_ToolTip_STR_ID = "";

        public CommandButton()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_ToolTip = new ToolTip(components);
        }

        /// <summary>
        /// Language key of the tool tip; an empty key shows no tool tip.
        /// </summary>
        public string ToolTip_STR_ID
        {
            get { return m_ToolTip_STR_ID; }
            set
            {
                m_ToolTip_STR_ID = value;
                if (string.IsNullOrEmpty(m_ToolTip_STR_ID))
                    m_ToolTip.SetToolTip(this, null);
                else
                    m_ToolTip.SetToolTip(this, PortalBuilder.IDE.cydeNex.Language.GetString(m_ToolTip_STR_ID));
            }
        }
    }
}
