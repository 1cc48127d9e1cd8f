/*
 * A radio button whose caption is looked up by a string id through Language.GetString. Setting
 * STR_ID stores the id and immediately replaces the caption via OnSTR_ID_Changed. Once an id is
 * held, assignments through this class's Text property are ignored, so that code cannot overwrite
 * the translated caption.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace obleRix.IDEControls
{
    /// <summary>
    /// Represents multilanguage radio button.
    /// </summary>
    public class oXMultilangRadioButton : RadioButton
    {
        protected string m_STR_ID = "";
        private System.ComponentModel.IContainer components = null;

        public oXMultilangRadioButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets string id.
        /// </summary>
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
        /// Gets text of radio button. Text can only be set if STR_ID property is null or empty.
        /// </summary>
        public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The translated caption wins: while an id is set, the assigned value is silently
                // dropped.
                if (String.IsNullOrEmpty(m_STR_ID))
                    base.Text = value;
            }
        }        

        protected virtual void OnSTR_ID_Changed()
        {
            // A null or empty id leaves the current caption as it is rather than clearing it.
            if (!String.IsNullOrEmpty(m_STR_ID))
                base.Text = PortalBuilder.IDE.cydeNex.Language.GetString(m_STR_ID);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
