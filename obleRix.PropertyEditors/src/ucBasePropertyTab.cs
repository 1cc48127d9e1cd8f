/*
 * Serves as a base user control for property tabs; it fills its parent and holds the edited model
 * and the model designer. Assigning Model calls the OnModelChanged hook, but the constructor does
 * not. OnHostClosing is an empty hook for the host to call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;


namespace PortalBuilder.PropertyEditors
{
    public class ucBasePropertyTab : System.Windows.Forms.UserControl
    {
        protected Model.IBaseModel m_Model = null;
        protected IDE.IModelDesigner m_ModelDesigner = null;
        private System.ComponentModel.IContainer components = null;




        public ucBasePropertyTab()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the tab fills its parent instead of keeping the
            // designer's fixed size.
            Dock = System.Windows.Forms.DockStyle.Fill;
        }


        public ucBasePropertyTab(Model.IBaseModel model, IDE.IModelDesigner designer)
            : this()
        {
            // The fields are set directly, so OnModelChanged is not raised for the initial model.
            m_Model = model;
            m_ModelDesigner = designer;
        }

        ~ucBasePropertyTab()
        {
            m_Model = null;
            m_ModelDesigner = null;
        }

        #region Properties


        public Model.IBaseModel Model
        {
            get
            {
                return m_Model;
            }
            set
            {
                m_Model = value;
                OnModelChanged();
            }
        }
        #endregion Properties

        #region Methods





        #endregion Methods

        #region Events

        protected virtual void OnModelChanged()
        {

        }

        public virtual void OnHostClosing()
        {
        }

        #endregion Events

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // References are cleared on every Dispose call, disposing or not; the components are
            // released only when disposing.
            m_Model = null;
            m_ModelDesigner = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucBasePropertyTab
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucBasePropertyTab";
            this.Size = new System.Drawing.Size(238, 195);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
