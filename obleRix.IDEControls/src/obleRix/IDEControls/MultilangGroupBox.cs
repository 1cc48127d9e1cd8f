/*
 * A group box whose caption comes from Language.GetString, keyed by the id in STR_ID. Assigning
 * the id replaces the caption at once through OnSTR_ID_Changed. While an id is held, writes
 * through this class's Text property are discarded, so the looked-up caption stays.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace obleRix.IDEControls
{
    /// <summary>
    /// Multilanguage text GroupBox.
    /// </summary>
    public class MultilangGroupBox : GroupBox
    {
        protected string m_STR_ID = "";
        private System.ComponentModel.IContainer components = null;

        public MultilangGroupBox()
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
        /// Gets text of GroupBox. Text can only be set if STR_ID property is null or empty.
        /// </summary>
        public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Only a box without an id accepts a literal caption.
                if (String.IsNullOrEmpty(m_STR_ID))
                    base.Text = value;
            }
        }

        protected virtual void OnSTR_ID_Changed()
        {
            // Setting the id back to null or empty keeps whatever caption was last shown.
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
