/*
 * Shows the columns of one data group in a ColumnListBox and lets the user pick columns for the
 * host dialog. For data groups that can be edited, it also creates, edits or deletes columns. New
 * and Edit open an edit-column dialog from the dialog factory and, on OK, pass the change to the
 * portal manager. Delete asks for confirmation first. Every change refills the list from the data
 * group. Each time the selection changes or the data group is set, the same handler recomputes
 * both the host's Close button and the command buttons. The parameterless constructor leaves the
 * list empty until DataGroup is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using obleRix.IDEControls;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.SelectDataColumn
{
    public partial class FrmSelectDataColumn : UserControl, ISelectDGColumnsDialog
    {
        private CommandButton btnNewColumn;
        private CommandButton btnEditColumn;
        private CommandButton btnDeleteColumn;
        private Panel pnlCommands;
        private Panel pnlList;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, then placed inside
        /// pnlList.
        /// </summary>
        private ColumnListBox m_ColumnList = null;
        private oXMultilangCheckBox chkShowSystemDG;
        private IDataGroup m_DataGroup = null;
        public FrmSelectDataColumn()
        {
            InitializeComponent();
            m_ColumnList = new ColumnListBox();
            this.pnlList.Controls.Add(this.m_ColumnList);
            m_ColumnList.SelectedIndexChanged += new EventHandler(m_ColumnList_SelectedIndexChanged);
        }

        public FrmSelectDataColumn(IDataGroup dg)
            : this()
        {
            m_DataGroup = dg;
            this.m_ColumnList.FillDGColumns(dg);
            // Calls the handler directly so the button states match the new data group without
            // waiting for a selection event.
            this.m_ColumnList_SelectedIndexChanged(this.m_ColumnList, EventArgs.Empty);
            // A disabled pnlCommands still keeps this button unusable, because a child control is
            // only usable while its parent panel is enabled.
            this.btnNewColumn.Enabled = true;
        }

        ~FrmSelectDataColumn()
        {
        }
        /// <summary>
        /// Checks run in order and the first match wins: a view group, a null group, a group named
        /// in DefaultDataGroupsList, or an external group disables the whole panel. With no
        /// selected column only New is enabled. A selected default column also allows only New. Any
        /// other column enables all three buttons.
        /// </summary>
        void m_ColumnList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_WorkspaceDialog != null)
                m_WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Close, m_ColumnList.HasSelectedColumns);

            // The default-column branch never sets the panel, so it relies on this line to keep
            // the panel enabled.
            pnlCommands.Enabled = true;
            if (m_DataGroup is IDataViewGroup)
            {
                pnlCommands.Enabled = false;
            }
            else if (m_DataGroup == null || PortalDataModel.DefaultDataGroupsList.Contains(m_DataGroup.Name) || m_DataGroup.IsExternal)
            {
                pnlCommands.Enabled = false;
            }
            else if (DGColumn == null)
            {
                pnlCommands.Enabled = true;
                btnNewColumn.Enabled = true;
                btnEditColumn.Enabled = false;
                btnDeleteColumn.Enabled = false;
            }
            else if (PortalBuilder.Model.DataGroup.DefaultColumns.IsDefaultColumn(DGColumn.Name))
            {
                btnNewColumn.Enabled = true;
                btnEditColumn.Enabled = false;
                btnDeleteColumn.Enabled = false;
            }
            else
            {

                btnNewColumn.Enabled = true;
                btnEditColumn.Enabled = true;
                btnDeleteColumn.Enabled = true;

            }
        }

        /// <summary>
        /// Returns the ColumnListBox's DGColumns list as is. SelectedColumns exposes the same list.
        /// </summary>
        public List<IDGColumn> DGColumns
        {
            get
            {
                if (m_ColumnList == null)
                    return null;
                return m_ColumnList.DGColumns;
            }
        }

        private bool m_AllowMultiSelect = false;
        public bool AllowMultiSelect
        {
            get
            {
                return m_AllowMultiSelect;
            }
            set
            {
                m_AllowMultiSelect = value;
            }
        }

        /// <summary>
        /// The as cast yields null both when nothing is selected and when the selected item is not
        /// an IDGColumn.
        /// </summary>
        public IDGColumn DGColumn
        {
            get
            {
                return this.m_ColumnList.SelectedItem as IDGColumn;
            }
            set
            {
                this.m_ColumnList.SelectedItem = value;
            }
        }
        /// <summary>
        /// Setting the group refills the list and reapplies the button states, the same steps as
        /// the dg constructor.
        /// </summary>
        public IDataGroup DataGroup
        {
            get
            {
                return this.m_DataGroup;
            }
            set
            {
                this.m_DataGroup = value;
                this.m_ColumnList.FillDGColumns(m_DataGroup);
                this.m_ColumnList_SelectedIndexChanged(this.m_ColumnList, EventArgs.Empty);
            }
        }
       
        /// <summary>
        /// A new column starts as "NewColumn" of type "String" with its length held as the string
        /// "50". The column reaches the data group only through AddDGColumn after OK. Cancelling
        /// discards it. The using block disposes the edit dialog content in both cases.
        /// </summary>
        private void btnNewColumn_Click(object sender, EventArgs e)
        {
            IDGColumn c = new DGColumn();
            c.Name = "NewColumn";
            c.Length = "50";
            c.DataType = "String";
            
            using (IEditDGColumnDialog d = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(  typeof(IEditDGColumnDialog).Name) as IEditDGColumnDialog)
            {                
                d.DataGroup = this.m_DataGroup;
                d.DGColumn = c;

                IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(d);
                if (wd.ShowWorkspaceDialog() == DialogResult.OK)
                {
                    oXPortalManager.Manager.AddDGColumn(this.m_DataGroup, c);
                    this.m_ColumnList.FillDGColumns(m_DataGroup);
                }
            }
            
        }

        /// <summary>
        /// The selected column is captured before the dialog opens. On OK, DGColumnChange is given
        /// that same instance and the list is refilled.
        /// </summary>
        private void btnEditColumn_Click(object sender, EventArgs e)
        {
            if (DGColumn != null)
            {
                IDGColumn c = DGColumn;
                using (IEditDGColumnDialog d = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IEditDGColumnDialog).Name) as IEditDGColumnDialog)
                {
                    d.DataGroup = this.m_DataGroup;
                    d.DGColumn = c;

                    IWorkspaceDialog wd = oXWorkSpace.WorkSpace.CreateDialog(d);
                    if (wd.ShowWorkspaceDialog() == DialogResult.OK)
                    {
                        oXPortalManager.Manager.DGColumnChange(c);
                        this.m_ColumnList.FillDGColumns(m_DataGroup);
                    }
                }
            }
        }

        /// <summary>
        /// The portal manager removes the column only after a Yes answer. The list is then rebuilt
        /// from the data group.
        /// </summary>
        private void btnDeleteColumn_Click(object sender, EventArgs e)
        {
            if (DGColumn != null)
            {
                IDGColumn c = DGColumn;
                if (MessageBox.Show(cydeNex.Language.GetString("STR_DELETE_COLUMN_CONFIRM"), "Delete column", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    oXPortalManager.Manager.RemoveDGColumn(c);
                    this.m_ColumnList.FillDGColumns(m_DataGroup);
                }
            }
        }
        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        private IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// Unlike the role list, no closing handler is attached. The caller reads the choice
        /// through DGColumn or SelectedColumns.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                m_WorkspaceDialog = value;
                OnWorkspaceDialogChanged();
            }
        }

        public Size DialogSize
        {
            // A fixed 320 by 240 size asked of the host, regardless of the designer size.
            get { return new Size(320, 240); }
        }

        private void OnWorkspaceDialogChanged()
        {
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = cydeNex.Language.GetString("STR_COLUMN");
                WorkspaceDialog.Description = cydeNex.Language.GetString("STR_SELECT_COLUMN");
                // Close stays disabled after a host is attached, even if columns are already
                // selected. Only the next selection change enables it again.
                WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Close, false);
            }
        }
        #endregion

        #region ISelectDGColumnDialog Members

        public List<IDGColumn> SelectedColumns
        {
            get { return DGColumns; }
        }

        #endregion

        /// <summary>
        /// Switches whether the list shows internal columns. Which columns count as internal is
        /// decided inside ColumnListBox.
        /// </summary>
        private void chkShowSystemDG_CheckedChanged(object sender, EventArgs e)
        {
            this.m_ColumnList.ShowInternalColumns = this.chkShowSystemDG.Checked;
        }
    }
}
