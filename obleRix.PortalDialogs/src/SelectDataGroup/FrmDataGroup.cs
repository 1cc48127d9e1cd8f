/*
 * Dialog page for choosing one or more data groups of the current portal, hosted by a workspace
 * dialog. The constructor builds a DataGroupListBox in code and puts it in the list panel, and its
 * selection drives the OK button, which is disabled as soon as a host is attached. The checkbox
 * and ShowDataGroupViews pass display flags to the list box, which refills itself on each change.
 * The toolbar button opens a new-data-group dialog through the dialog factory and, on OK, adds the
 * result to the portal and refills the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace PortalBuilder.PortalDialogs.SelectDataGroup
{
    public partial class FrmDataGroup : UserControl, ISelectDataGroupDialog
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private bool m_AllowMultiSelect = false;
        private bool m_ShowDataGroupViews = false;

        public FrmDataGroup()
        {
            InitializeComponent();

            // The designer only declares this field, so the list box is created here and docked
            // into pnlList to fill it.
            m_DataGroups = new DataGroupListBox();
            this.pnlList.Controls.Add(m_DataGroups);

            // Each selection change recomputes whether OK is allowed, following SelectedDataGroup.
            m_DataGroups.SelectedIndexChanged += new EventHandler(m_DataGroups_SelectedIndexChanged);
        }

        public DataGroup SelectedDataGroup
        {
            // Null when nothing is selected or when the selected item is not of the concrete
            // DataGroup type, and that null keeps OK disabled.
            get { return m_DataGroups.DataGroup as DataGroup;}
        }

        private void m_DataGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(WorkspaceDialog != null)
            {
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.OK, SelectedDataGroup != null);
            }
        }

        #region ISelectDataGroupDialog Members

        public bool AllowMultiSelect
        {

            get { return m_AllowMultiSelect; }
            set 
            { 
                m_AllowMultiSelect = value;
                // SelectionMode.One limits the list box to a single selected row.
                if (m_AllowMultiSelect)
                    m_DataGroups.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
                else
                    m_DataGroups.SelectionMode = System.Windows.Forms.SelectionMode.One;
            }
        }

        public List<IDataGroup> SelectedDataGroups
        {
            get 
            {

                List<IDataGroup> dataGroups = new List<IDataGroup>();
                // Each selected item is cast to IDataGroup, so every item in the list must
                // implement it.
                foreach (IDataGroup dg in m_DataGroups.SelectedItems)
                    dataGroups.Add(dg);

                return dataGroups;
            }
        }
        #endregion

        private void btnNewDataGroup_Click(object sender, EventArgs e)
        {
            // The dialog is looked up by its interface's short name, the same key the dialog
            // builders report through Type.
            INewDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(INewDataGroupDialog).Name)
                                           as INewDataGroupDialog;
            IWorkspaceDialog wsDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            // Only an OK result adds the new group to the portal and refills the list so it shows
            // up; any other result discards it.
            if (wsDialog.ShowWorkspaceDialog() == DialogResult.OK)
            {
                oXPortalManager.Manager.AddDataGroup(dialog.DataGroup);
                m_DataGroups.FillDataGroups();
            }
        }

        #region IDialogContent Members
        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                m_WorkspaceDialog = value;
                // Only the title, description and OK state are set here; no closing event is
                // hooked, unlike the account dialog.
                OnWorkspaceDialogChanged();
            }
        }

        public System.Drawing.Size DialogSize
        {
            get { return new System.Drawing.Size(320, 240); }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                this.WorkspaceDialog.Title = IDE.cydeNex.Language.GetString("STR_DATAGROUPS");
                this.WorkspaceDialog.Description = IDE.cydeNex.Language.GetString("STR_SELECT_DATAGROUP");
                this.WorkspaceDialog.EnableButton(WorkspaceDialogButtons.OK, false);
            }
        }

        #endregion

        #region ISelectDBInfoDialog Members

        public IDataGroup DataGroup
        {
            get
            {
                return this.SelectedDataGroup;
            }
            set
            {
                
            }
        }

        #endregion

        public bool ShowDataGroupViews
        {
            get { return m_ShowDataGroupViews; }
            set 
            { 
                m_ShowDataGroupViews = value;
                // Forwarded to the list box, whose setter refills the list right away.
                m_DataGroups.ShowDataGroupViews = value;
            }
        }

        private void chkShowSystemDG_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling refills the list box, so any current selection is lost.
            m_DataGroups.ShowInternalDataGroups = chkShowSystemDG.Checked;
        }
    }
}
