/*
 * Provides a WinForms user control that model property editors derive from: it holds the edited
 * model and its designer, plus an icon, a description and an editor host that callers set through
 * properties. Derived editors react to a new model by overriding OnModelChanged, which runs from
 * the public constructor and from every assignment to Model. They can react to the host closing
 * through OnHostClosing. The editor returns itself as the hosted Control.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace PortalBuilder.PropertyEditors
{
    public class BasePropertyEditor : UserControl, PortalBuilder.IDE.IModelPropertyEditor
    {

        #region Protected Members
        protected PortalBuilder.Model.IBaseModel m_Model = null;
        protected string m_Description = string.Empty;
        protected Image m_Icon = null;
        protected PortalBuilder.IDE.IModelDesigner m_ModelDesigner = null;
        protected PortalBuilder.IDE.IModelPropertyEditorHost m_EditorHost = null;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so every instance must come through the public constructor and receive a model
        /// and designer; on its own it only builds the designer layout.
        /// </summary>
        private BasePropertyEditor()
        {

            InitializeComponent();
        }
        /// <summary>
        /// Stores the designer before the model, then calls OnModelChanged once. Because this
        /// virtual call happens inside the base constructor, an override runs before the derived
        /// constructor body and can rely only on field initializers and these two fields.
        /// </summary>
        public BasePropertyEditor(PortalBuilder.Model.IBaseModel model, PortalBuilder.IDE.IModelDesigner modelDesigner)
            : this()
        {
            m_ModelDesigner = modelDesigner;
            m_Model = model;
            this.OnModelChanged();
        }

        /// <summary>
        /// Drops the model and designer references during finalization; Dispose does not clear
        /// them.
        /// </summary>
        ~BasePropertyEditor()
        {
            m_Model = null;
            m_ModelDesigner = null;
        }
        #endregion
        #region Properties
        public PortalBuilder.Model.IBaseModel Model
        {
            get
            {
                return m_Model;
            }
            set
            {
                m_Model = value;

                // Runs on every assignment, including null or the same model again, so overrides
                // must handle both.
                this.OnModelChanged();
            }
        }

        /// <summary>
        /// This Control hosts the IPropertyEditors
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }


        }

        public virtual System.Drawing.Image Icon
        {
            get
            {
                return m_Icon;
            }

            set
            {
                m_Icon = value;
            }
        }

        public virtual string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }

        public virtual IDE.IModelPropertyEditorHost EditorHost
        {
            get
            {
                return m_EditorHost;
            }
            set
            {
                m_EditorHost = value;
            }
        }

        public virtual string ModeType
        {
            get
            {
                // Falls back to an empty string when no model is set, so the getter never reads
                // Type from null.
                return m_Model == null ? string.Empty : m_Model.Type;
            }
        }

        /// <summary>
        /// Only derived editors can read the designer; it is fixed by the constructor and has no
        /// setter.
        /// </summary>
        protected PortalBuilder.IDE.IModelDesigner ModelDesigner
        {
            get
            {
                return m_ModelDesigner;
            }
        }
        #endregion

        #region Methods



        #endregion

        #region Events

        /// <summary>
        /// Empty hook; overrides read m_Model, which is null when Model has been assigned null.
        /// </summary>
        protected virtual void OnModelChanged()
        {

        }

        /// <summary>
        /// This Virtual Function is called when the property host (parent) is closing
        /// </summary>
        public virtual void OnHostClosing()
        {
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer-created components; a call from
            // finalization goes straight to the base control.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            // BasePropertyEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "BasePropertyEditor";
            this.ResumeLayout(false);

        }
        #endregion


    }
}
