/*
 * A Label whose caption can come from a language key. Setting STR_ID looks the key up through
 * cydeNex.Language.GetString and writes the result into base.Text. While a key is set, the
 * hiding Text setter drops every assignment, so the translated caption cannot be overwritten
 * through this type.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.IDEControls 
{
    //Makes a libel with a Multilang language key as the Text property
    public class oXMultilangLabel : Label
    {

        private System.ComponentModel.IContainer components = null;
        protected string m_STR_ID = "";

        public oXMultilangLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A call from a thread other than the one that created the control is re-sent to the
        /// creating thread through Invoke. There it re-enters as Dispose(true), so the components
        /// and base disposal only ever run on the creating thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true. The finalizer (disposing false)
            // must not wait on the creating thread, which may be gone.
            if (disposing && this.InvokeRequired)
                this.Invoke(new MethodInvoker(this.Dispose));
            else
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The lookup runs at the moment of assignment, so the language source must be ready by
        /// then. Setting an empty key stops the lookup and unlocks Text, but the last translated
        /// caption stays until Text is assigned again.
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
        /// This hides Text rather than overriding it. Code that holds the control as a Label or
        /// Control reaches the base setter and bypasses the key check.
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
