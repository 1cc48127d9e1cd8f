/*
 * A CheckBox with the same language-key behaviour as the multilingual label: STR_ID fetches the
 * caption from cydeNex.Language, and a non-empty key makes the Text setter a no-op. It
 * differs in two ways. Its components container is created in InitializeComponent, so Dispose has
 * something to release, and Dispose does not marshal to the creating thread.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace obleRix.IDEControls 
{
    //Makes a check box with a Multilang language key as the Text property
    public class oXMultilangCheckBox : CheckBox
    {

        private System.ComponentModel.IContainer components = null;
        protected string m_STR_ID = "";

        public oXMultilangCheckBox()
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
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set
            {
                m_STR_ID = value;
                OnSTR_ID_Changed();
            }
        }

        /// <summary>
        /// Only callers typed as oXMultilangCheckBox are blocked. Through a CheckBox or Control
        /// reference the base Text setter still applies.
        /// </summary>
        new public string Text
        {
            get { return base.Text; }
            set
            {
                if(string.IsNullOrEmpty(m_STR_ID))
                    base.Text = value;
            }
        }

        protected virtual void OnSTR_ID_Changed()
        {
            if (!string.IsNullOrEmpty(m_STR_ID))
                base.Text = PortalBuilder.IDE.cydeNex.Language.GetString(m_STR_ID);
        }
    }
}
