/*
 * A tabbed property editor for a model that builds one tab per capability the model implements. It
 * always adds a General tab, then Process, Data Group, Binding and Link tabs depending on which
 * interfaces the model implements. Each tab control is kept in m_PropertyTabs, so later model
 * changes and host-closing notifications reach every tab. The editor subscribes to the host's
 * EditorClosing event through the EditorHost setter and moves that subscription whenever the host
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDEServices;
using PortalBuilder.PropertyEditors.LinkControl;
using PortalBuilder.PropertyEditors.Bind;
using PortalBuilder.PropertyEditors.DataGroup;


namespace PortalBuilder.PropertyEditors
{
    public class ModelPropertyEditor : BasePropertyEditor
    {
        #region Private members
               
        private TabControl tcPropertyTabs;       
        /// <summary>
        /// Holds the tab controls in the same order as their pages, so each notification visits the
        /// tabs in the same order as the pages.
        /// </summary>
        private List<ucBasePropertyTab> m_PropertyTabs = new List<ucBasePropertyTab>();

        #endregion

        #region Constructor / Destructor

        public ModelPropertyEditor(IBaseModel model, IModelDesigner modelDesigner)
            : base(model, modelDesigner)
        {
            InitializeComponent();

            // The General tab is added before any type checks, so every model gets at least this
            // one tab.
            TabPage GeneralTab = new TabPage();
            GeneralTab.Text = cydeNex.Language.GetString("STR_General");
            tcPropertyTabs.TabPages.Add(GeneralTab);

            PortalBuilder.PropertyEditors.Base.ucTabGeneral TabGeneral = new PortalBuilder.PropertyEditors.Base.ucTabGeneral(model, modelDesigner);
            GeneralTab.Controls.Add(TabGeneral);
            m_PropertyTabs.Add(TabGeneral);


            // The checks are independent, so one model can gain several tabs; an IDataBindControl
            // that is also an ILinkControl ends up with General, Data Group, Binding and Link.
            if (this.m_Model is IActionControl)
            {
                TabPage ProcessTab = new TabPage();
                ProcessTab.Text = cydeNex.Language.GetString("STR_Process");
                tcPropertyTabs.TabPages.Add(ProcessTab);

                ucProcessEditorTab TabProcess = new ucProcessEditorTab(model, modelDesigner);
                ProcessTab.Controls.Add(TabProcess);
                m_PropertyTabs.Add(TabProcess);               

            }

            // An IDataBindControl gets this Data Group tab and also the Binding tab added below.
            if (this.m_Model is IDataBindControl)
            {
                // Add data group tab
                TabPage tpConstant = new TabPage();
                tpConstant.Text = cydeNex.Language.GetString("STR_DataGroup");
                tcPropertyTabs.TabPages.Add(tpConstant);

                ucTabDataGroup TabConstant = new ucTabDataGroup(this.m_Model, modelDesigner);
                tpConstant.Controls.Add(TabConstant);
                m_PropertyTabs.Add(TabConstant);
            }


            // An ISourceBind that is not an IDataBindControl gets the Binding tab without the Data
            // Group tab.
            if (model is IDataBindControl || model is ISourceBind)
            {
                //Add Data Tab Page.
                TabPage DataTab = new TabPage();

                DataTab.Text = cydeNex.Language.GetString("STR_Binding");
                tcPropertyTabs.TabPages.Add(DataTab);

                ucBindTabPage TabVariable = new ucBindTabPage(this.m_Model, modelDesigner);
                DataTab.Controls.Add(TabVariable);

                m_PropertyTabs.Add(TabVariable);
            }


            if (this.m_Model is ILinkControl)
            {
                TabPage linkControlTab = new TabPage();
                linkControlTab.Text = cydeNex.Language.GetString("STR_Link");
                tcPropertyTabs.TabPages.Add(linkControlTab);


                ucTabLinkControl ctbLinkControl = new ucTabLinkControl(this.m_Model, modelDesigner);
                linkControlTab.Controls.Add(ctbLinkControl);
                m_PropertyTabs.Add(ctbLinkControl);
            }


            // The description and icon are set after all tabs are built.
            this.m_Description = cydeNex.Language.GetString("STR_Property_Editor");

            this.m_Icon = Properties.Resources.EditorIcon.ToBitmap();
        }

        ~ModelPropertyEditor()
        {

        }

        #endregion

        #region IBasePropertyEditor Members

        public override string ModeType
        {
            get
            {
                // Returns the Type of the current model, so it follows later model changes.
                return m_Model.Type;
            }
        }



        protected override void OnModelChanged()
        {
            base.OnModelChanged();

            // The tabs received the constructor's model; this assignment passes each newer model
            // to every tab.
            foreach (ucBasePropertyTab prop in m_PropertyTabs)
                prop.Model = m_Model;
        }


        public override IModelPropertyEditorHost EditorHost
        {
            get
            {
                return base.EditorHost;
            }
            set
            {
                // Unsubscribing from the old host before the switch keeps it from calling this
                // editor once replaced, and keeps the handler from being attached twice.
                if (this.m_EditorHost != null)
                    m_EditorHost.EditorClosing -= new CancelEventHandler(m_EditorHost_EditorClosing);

                base.EditorHost = value;

                // Reads m_EditorHost after the base setter runs, so it subscribes to whatever host
                // the base now holds; a null value leaves no subscription.
                if (this.m_EditorHost != null)
                    m_EditorHost.EditorClosing += new CancelEventHandler(m_EditorHost_EditorClosing);
            }
        }

        void m_EditorHost_EditorClosing(object sender, CancelEventArgs e)
        {
            // If an earlier handler has already cancelled the close, the tabs are not told the
            // host is closing.
            if (e.Cancel)
                return;

            // Each tab gets OnHostClosing in the order the tabs were created.
            foreach (ucBasePropertyTab prop in m_PropertyTabs)
                prop.OnHostClosing();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clearing the list drops the editor's references to the tabs; the tab controls stay
            // children of their pages.
            if (m_PropertyTabs != null)
                m_PropertyTabs.Clear();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcPropertyTabs = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tcPropertyTabs
            // 
            this.tcPropertyTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPropertyTabs.Location = new System.Drawing.Point(0, 0);
            this.tcPropertyTabs.Name = "tcPropertyTabs";
            this.tcPropertyTabs.SelectedIndex = 0;
            this.tcPropertyTabs.Size = new System.Drawing.Size(150, 150);
            this.tcPropertyTabs.TabIndex = 0;
            // 
            // ModelPropertyEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.tcPropertyTabs);
            this.Name = "ModelPropertyEditor";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
