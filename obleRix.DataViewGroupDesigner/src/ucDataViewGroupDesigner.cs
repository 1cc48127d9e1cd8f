/*
 * Edits one data view group: which columns from which data groups (tables) it holds, the aliases
 * and sort types of those columns, and the relations between its tables. Each table is shown as a
 * TableListBox in pnlTables. Checking a column there adds a grid row through SelectDGColumn, and
 * unchecking removes the row through UnselectDGColumn. A grid row removal goes back the other way
 * through dataGroupGridView_RowsRemoved, which reads the m_DataGroupSelected and m_RowSelected
 * fields. Cell edits go through dataGroupGridView_CellValueChanged, which writes Aliases and
 * SortDGColumn on the model at once. Save rebuilds DGColumns from the grid rows and registers the
 * group with the portal manager again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.Data;
using PortalBuilder.IDEControls;
using System.Collections.Generic;

namespace PortalBuilder.DataViewGroupDesigner
{
    public partial class ucDataViewGroupDesigner : UserControl, PortalBuilder.IDE.IDataViewGroupModelDesigner
    {

        /// <summary>
        /// Each Allow flag starts false and nothing in this class sets it, so every Allow property
        /// reports false; the matching operation methods throw if called.
        /// </summary>
        bool m_AllowUndo = false;
        bool m_AllowRedo = false;
        bool m_AllowCut = false;
        bool m_AllowCopy = false;
        bool m_AllowPaste = false;
        bool m_AllowDelete = false;
        /// <summary>
        /// Created once in the constructor and returned by PropertyGridValueChanged, so the host
        /// always gets the same delegate instance and can detach it.
        /// </summary>
        PropertyGridValueEventHandler m_PropertyGridValueChanged;
        PortalBuilder.Model.IDataViewGroup m_DataViewGroup;
        /// <summary>
        /// One TableListBox per data group, keyed by the group's UMID; ShowTable fills it, and
        /// RowsRemoved reads it to uncheck a column whose row was removed.
        /// </summary>
        Dictionary<String, TableListBox> m_TableBoxes;
        /// <summary>
        /// Column name from the latest Column cell edit, with any "Group." prefix stripped;
        /// OnColumnNameChanged reads it.
        /// </summary>
        string m_SelectedDGColumn = "";

        public ucDataViewGroupDesigner()
        {
            // Must run before AddDataGridColumns, which adds columns to the dataGroupGridView that
            // InitializeComponent creates.
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Adds the grid columns named Column, Alias, TableCol and SortType, the names every
            // cell lookup in this class uses.
            AddDataGridColumns();
            m_TableBoxes = new Dictionary<string, TableListBox>();
            m_PropertyGridValueChanged = new PropertyGridValueEventHandler(OnPropertyGridValueChanged);
        }

  

        public IDataViewGroup DataViewGroup
        {
            get { return m_DataViewGroup; }
            set { m_DataViewGroup = value; }
        }

        public Dictionary<string, TableListBox> TableBoxes
        {
            get { return m_TableBoxes; }
            set { m_TableBoxes = value; }
        }
       

 

        #region Interfaces

        #region IBasrDesigner Members

        /// <summary>
        /// Model, SelectedElement and SelectedObject all read and write the same m_DataViewGroup;
        /// the setters cast, so a non-null value that is not an IDataViewGroup throws
        /// InvalidCastException.
        /// </summary>
        public PortalBuilder.Model.IBaseModel Model
        {
            get
            {
                return m_DataViewGroup;
            }
            set
            {
                m_DataViewGroup = (IDataViewGroup)value;
            }
        }

        public string ModelType
        {
            get { return "DataViewGroup"; }
        }

        public bool AllowUndo
        {
            get { return m_AllowUndo; }
        }

        public bool Undo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowRedo
        {
            get { return m_AllowRedo; }
        }

        public bool Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCut
        {
            get { return m_AllowCut; }
        }

        public bool Cut()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowCopy
        {
            get { return m_AllowCopy; }
        }

        public bool Copy()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowPaste
        {
            get { return m_AllowPaste; }
        }

        public bool Paste()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AllowDelete
        {
            get { return m_AllowDelete; }
        }

        public bool Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Save()
        {
            // IsDirty is cleared only after a successful save, so a cancelled or rejected save
            // leaves the editor marked dirty.
            System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs(false);
            // A Saving subscriber can set Cancel to stop the save before anything in the model or
            // portal changes.
            if (Saving != null)
                Saving(this, args);

            if (args.Cancel)
                return false;
      
             // SelectedObject returns m_DataViewGroup, so dataViewGroup and m_DataViewGroup are
             // the same object here.
             IDataViewGroup dataViewGroup = SelectedObject as IDataViewGroup;
          
            // A name with a space anywhere, or one that is empty or all whitespace, is refused and
            // false is returned with the model untouched; for example "Sales View" is refused and
            // "SalesView" passes.
            if (dataViewGroup.Name.Contains(" ")|| string.IsNullOrEmpty(dataViewGroup.Name.Trim()))
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_GROUP_NO_WHITE_SPACE"));
                return false;
            }
            // The group is removed from the portal before being re-added at the end, so a rename
            // or column change replaces the stored entry instead of duplicating it. It is removed
            // only after the name has been checked.
            if(m_DataViewGroup != null && PortalBuilder.IDE.oXPortalManager.Manager.Portal.DataModel.DataViewGroups.Contains(m_DataViewGroup))
            {
                PortalBuilder.IDE.oXPortalManager.Manager.RemoveDataViewGroup(m_DataViewGroup);
            }
            m_DataViewGroup.Name = dataViewGroup.Name;

            // DGColumns is cleared and refilled from the grid, so the grid rows decide the saved
            // column list.
            m_DataViewGroup.DGColumns.Clear();
            // The last grid row is skipped because it is the grid's empty new-row placeholder;
            // rows without both TableCol and Column filled are skipped.
            for (int i = 0; i < dataGroupGridView.Rows.Count - 1; i++)
            {
                if (dataGroupGridView["TableCol", i].Value == null || dataGroupGridView["Column", i].Value == null)
                    continue;
                String table = dataGroupGridView["TableCol", i].Value.ToString();
                // The table name is looked up in the portal's data model, and the column name is
                // then looked up inside that data group.
                PortalBuilder.Model.IDataGroup dataGroup = PortalBuilder.IDE.oXPortalManager.Manager.Portal.DataModel.DataGroups[table];
                String column = dataGroupGridView["Column", i].Value.ToString();
                IDGColumn dgColumn = dataGroup.DGColumns[column];
          
                m_DataViewGroup.DGColumns.Add(dgColumn);

            }
            // A column with no alias gets a default entry whose key is "Group.Column" and whose
            // value is the bare column name; for example Orders.Id gets the key Orders.Id with the
            // value Id.
            foreach (IDGColumn col in m_DataViewGroup.DGColumns)
            {
                string alias = m_DataViewGroup.GetAlias(col);
                if (string.IsNullOrEmpty(alias))
                {
                    string colAlias = col.DataGroup.Name + "." + col.Name;
                    m_DataViewGroup.Aliases.Add(colAlias, col.Name);
                }
                


            }
            // The group is added back only after DGColumns and Aliases are complete.
            PortalBuilder.IDE.oXPortalManager.Manager.AddDataViewGroup(m_DataViewGroup);
            
            // Saved is raised before IsDirty is cleared, so Saved handlers still see IsDirty as
            // true.
            if (Saved != null)
                Saved(this, EventArgs.Empty);
            IsDirty = false;
            return true;
        }

        public object SelectedElement
        {
            get
            {
                return m_DataViewGroup;
            }
            set
            {
                m_DataViewGroup = (IDataViewGroup)value;
            }
        }

        public event CancelEventHandler Saving;

        public event EventHandler Saved;

        #endregion

        #region Designer Members

        #endregion

        #region IWindowContent Members

        public Control Control
        {
            get
            {
                return this;
            }
        }

 


        IWorkspaceWindow m_WorkspaceWindow;
        public PortalBuilder.IDE.IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                // Handlers are taken off the old window before the field changes, so a window this
                // control no longer belongs to cannot reach it. Removing with a new delegate works
                // because delegates to the same method and target compare equal.
                if (m_WorkspaceWindow != null)
                {
                    m_WorkspaceWindow.WindowSelected -= new EventHandler(m_WorkspaceWindow_WindowSelected);
                    m_WorkspaceWindow.WindowDeselected -= new EventHandler(m_WorkspaceWindow_WindowDeselected);

                }
                m_WorkspaceWindow = value;
                if (m_WorkspaceWindow != null)
                {
                    m_WorkspaceWindow.WindowSelected += new EventHandler(m_WorkspaceWindow_WindowSelected);
                    m_WorkspaceWindow.WindowDeselected += new EventHandler(m_WorkspaceWindow_WindowDeselected);


                }

            }
        }

        void m_WorkspaceWindow_WindowDeselected(object sender, EventArgs e)
        {

        }

        void m_WorkspaceWindow_WindowSelected(object sender, EventArgs e)
        {
             // OnDataViewGroupChanged reads m_WorkspaceWindow, so it must be set before the window
             // is first selected; m_DataViewGroup may still be null, as the window is shown before
             // Model is set.
             OnDataViewGroupChanged();
            SelectedObject = m_DataViewGroup;
             
            // The handler is detached before being attached, so repeated selection keeps a single
            // subscription; CloseContent detaches it.
            dataGroupGridView.CellValueChanged -= new DataGridViewCellEventHandler(dataGroupGridView_CellValueChanged);
            dataGroupGridView.CellValueChanged += new DataGridViewCellEventHandler(dataGroupGridView_CellValueChanged);
            if (m_DataViewGroup == null)
                return;
            // For each data group the table box is created if it is missing, and the group's
            // columns already in DGColumns are checked in it; groups and columns are matched by
            // reference.
            foreach (IDataGroup dataGroup in m_DataViewGroup.DataGroups)
            {
                ShowTable(dataGroup);
                foreach (IDGColumn dgColumn in m_DataViewGroup.DGColumns)
                {
                   
                    if (dgColumn.DataGroup == dataGroup)
                        CheckDGColumn(dgColumn);
                }

            }
        }

        /// <summary>
        /// Finds the table box whose DataGroup is the column's own group, compared by reference,
        /// and checks the column's item by name.
        /// </summary>
        private void CheckDGColumn(IDGColumn dgColumn)
        {
            foreach (Control ctrl in pnlTables.Controls)
            {
                if (ctrl is TableListBox)
                {
                    TableListBox tableList = ctrl as TableListBox;
                    if(tableList.DataGroup == dgColumn.DataGroup)
                        tableList.CheckItem(dgColumn.Name, true);
                }
            }
        }


        /// <summary>
        /// Sets the window title to the group name and adds a grid row for each saved column. The
        /// TableCol items are rebuilt for every column but come from the same DataGroups each time,
        /// so the combo ends with every group name.
        /// </summary>
        void OnDataViewGroupChanged()
        {
            if (m_DataViewGroup != null)
            {
                m_WorkspaceWindow.Title = m_DataViewGroup.Name;
                if (m_DataViewGroup.DGColumns != null && m_DataViewGroup.DGColumns.Count > 0)
                    foreach (IDGColumn dg in m_DataViewGroup.DGColumns)
                    {
                        AddTablesToGridView(m_DataViewGroup.DataGroups);
                        SelectDGColumn(dg.DataGroup.Name, dg.Name);
                    }
            }
            
        }




        /// <summary>
        /// Fills the TableCol items from the view group's data groups, then passes each column to
        /// SelectDGColumn, which adds rows only for Table/Column pairs not already in the grid.
        /// </summary>
        private void FillGridView(List<IDGColumn> columns)
        {
            AddTablesToGridView(m_DataViewGroup.DataGroups);
            int i = 0;
            foreach (IDGColumn cols in columns)
            {
                dataGroupGridView["TableCol", i].Value = cols.DataGroup.Name;
                SelectDGColumn(cols.DataGroup.Name, cols.Name);
            }
        }

        /// <summary>
        /// Any cell change marks the control dirty, and the column index picks the branch. Cell
        /// values set from code also raise this event while the handler is attached, so cell writes
        /// in SelectDGColumn and OnColumnNameChanged come through here as well.
        /// </summary>
        void dataGroupGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            IsDirty = true;
            if (e.ColumnIndex == dataGroupGridView.Columns["TableCol"].Index)
            {
                // A new table choice is looked up by name in the view group's DataGroups, and that
                // row's Column choices are refilled with the table's columns.
                OnTableNameChanged(m_DataViewGroup.DataGroups[dataGroupGridView[e.ColumnIndex, e.RowIndex].Value.ToString()], e.RowIndex);
            }
            if (e.ColumnIndex == dataGroupGridView.Columns["Column"].Index)
            {

                object colName = dataGroupGridView[e.ColumnIndex, e.RowIndex].Value;

                int rowIndex = e.RowIndex;

                if (colName == null)
                    return;

                IDataGroup dataGroup = m_DataViewGroup.DataGroups[colName.ToString()];
                string fieldName = dataGroupGridView[e.ColumnIndex, rowIndex].Value as string;
                m_SelectedDGColumn = fieldName;
                string datagroupname = "";

                // Entries added by AddColumnsToGridView have the form "Group.Column" and are split
                // at the dot; for example "Orders.Id" gives the group Orders and
                // m_SelectedDGColumn Id. A value without a dot is kept whole.
                if (fieldName.Contains("."))
                {

                    String[] arr = fieldName.Split('.');
                    datagroupname = arr[0];
                    dataGroup = m_DataViewGroup.DataGroups[datagroupname];
                    m_SelectedDGColumn = arr[1];
                }

                OnColumnNameChanged(dataGroup, rowIndex);
            }

            if (e.ColumnIndex == dataGroupGridView.Columns["Alias"].Index)
            {
                // Aliases are keyed by "Group.Column". The old entry is removed first, so Add
                // never meets a duplicate key, and an emptied Alias cell only removes the entry.
                if (dataGroupGridView["TableCol", e.RowIndex].Value != null)
                {
                    string dataGroupName = dataGroupGridView["TableCol", e.RowIndex].Value.ToString();
                    string columnName = dataGroupGridView["Column", e.RowIndex].Value.ToString();
                    string alias = dataGroupGridView[e.ColumnIndex, e.RowIndex].Value as string;

                    if (m_DataViewGroup.Aliases.ContainsKey(dataGroupName + "." + columnName))
                        m_DataViewGroup.Aliases.Remove(dataGroupName + "." + columnName);
                    if (!string.IsNullOrEmpty(alias))
                        m_DataViewGroup.Aliases.Add(dataGroupName + "." + columnName, alias);


                }
            }

            if (e.ColumnIndex == dataGroupGridView.Columns["SortType"].Index)
            {
                // The combo value is a SortType. Sort types map as 0 Ascending, 1 Descending, and 2
                // or anything else Unsorted.
                int sortType = (int)(SortType)dataGroupGridView["SortType", e.RowIndex].Value;

                // The key has the same "Group.Column" form that Aliases uses, e.g. "Orders.Id".
                string dataGroupName = dataGroupGridView["TableCol", e.RowIndex].Value.ToString();
                string columnName = dataGroupGridView["Column", e.RowIndex].Value.ToString();
                string alias = dataGroupName + "." + columnName;
                // The column's earlier sort type is replaced.
                m_DataViewGroup.SortDGColumn.Remove(alias);
                switch (sortType)
                {
                    case 0:
                        m_DataViewGroup.SortDGColumn.Add(alias, SortType.Ascending);
                        break;
                    case 1:
                        m_DataViewGroup.SortDGColumn.Add(alias, SortType.Descending);
                        break;
                    case 2:
                        m_DataViewGroup.SortDGColumn.Add(alias, SortType.Unsorted);
                        break;
                    default:
                        m_DataViewGroup.SortDGColumn.Add(alias, SortType.Unsorted);
                        break;
                }



            }

        }          

        #endregion

        #region IContent Members

        private bool m_IsDirty = false;
        private bool m_IsReadOnly = false;
        private bool m_IsViewOnly;
        /// <summary>
        /// The setter raises DirtyChanged on every assignment, even when the value stays the same,
        /// as when each cell edit sets it to true again.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                OnDirtyChanged();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_IsReadOnly;
            }
            set
            {
                m_IsReadOnly = value;
            }
        }

        public bool IsViewOnly
        {
            get
            {
                return m_IsViewOnly;
            }
            set
            {
                m_IsViewOnly = value;
            }
        }

        public event EventHandler DirtyChanged;

        public void OnDirtyChanged()
        {
            if (DirtyChanged != null)
                DirtyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Detaches the cell handler that WindowSelected attaches and always returns true, so
        /// closing is never refused here.
        /// </summary>
        public bool CloseContent()
        {
            dataGroupGridView.CellValueChanged -= new DataGridViewCellEventHandler(dataGroupGridView_CellValueChanged);
            return true;
        }

        #endregion

        #region IPropertyGridObject Members

        /// <summary>
        /// Returns three objects for the property grid in this order: the portal data model, the
        /// group's DataGroups and the group's DGColumns.
        /// </summary>
        public System.Collections.IEnumerable GetObjects()
        {
            ArrayList al = new ArrayList();
            al.Add(oXPortalManager.Manager.Portal.DataModel);
            al.Add(m_DataViewGroup.DataGroups);
            al.Add(m_DataViewGroup.DGColumns);
            return al;
        }

        public event EventHandler SelectedGridObjectChanged;

        /// <summary>
        /// Unlike Model and SelectedElement, this setter also raises SelectedGridObjectChanged.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return m_DataViewGroup;
            }
            set
            {
                m_DataViewGroup = (IDataViewGroup)value;
                OnSelectedGridObjectChanged();
            }
        }

        private void OnSelectedGridObjectChanged()
        {
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, EventArgs.Empty);

        }

        #endregion

        #endregion

        /// <summary>
        /// Opens the data group picker with multi-select on; on OK each chosen group is added to
        /// the view group and gets a table box.
        /// </summary>
        private void btnAddTable_Click(object sender, EventArgs e)
        {
            ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
            dialog.AllowMultiSelect = true;
            IWorkspaceDialog workSpaceDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);

            DialogResult result = workSpaceDialog.ShowWorkspaceDialog();
            if (result == DialogResult.OK)
            {
                foreach (PortalBuilder.Model.IDataGroup dataGroup in dialog.SelectedDataGroups)
                {
                    m_DataViewGroup.DataGroups.Add(dataGroup);
                    ShowTable(dataGroup);
                }

            }

            // Runs whether or not the dialog returned OK: the TableCol items are rebuilt, and the
            // last row's Column choices are filled from every group.
            AddTablesToGridView(m_DataViewGroup.DataGroups);
            AddColumnsToGridView(m_DataViewGroup.DataGroups);
        }

        /// <summary>
        /// Items is cleared first, so the list holds exactly the group names from the given
        /// collection.
        /// </summary>
        private void AddTablesToGridView(IDataGroupCollection dataGroups)
        {
            (dataGroupGridView.Columns["TableCol"] as DataGridViewComboBoxColumn).Items.Clear();
            foreach (PortalBuilder.Model.IDataGroup dataGroup in dataGroups)
            {
                (dataGroupGridView.Columns["TableCol"] as DataGridViewComboBoxColumn).Items.Add(dataGroup.Name);

            }

        }

        /// <summary>
        /// A group already shown, matched by reference, is skipped. Dictionary.Add throws on a key
        /// already present, so this panel check must stay in step with m_TableBoxes.
        /// </summary>
        private void ShowTable(PortalBuilder.Model.IDataGroup dataGroup)
        {
            bool exists = false;
            foreach (Control lst in pnlTables.Controls)
            {
                if (lst is TableListBox)
                {
                    TableListBox tableList = lst as TableListBox;
                    if (tableList.DataGroup == dataGroup)
                    {
                        exists = true;
                        break;
                    }

                }


            }
            if (!exists)
            {
                TableListBox table = new TableListBox(dataGroup);
                pnlTables.Controls.Add(table);
                m_TableBoxes.Add(dataGroup.UMID, table);
                table.ColumnChecked += new ItemCheckedEventHandler(tableList_ColumnChecked);
            }
        }

        /// <summary>
        /// A checked item adds its Table/Column pair to the grid and an unchecked item removes it;
        /// both use the group's Name and the item text.
        /// </summary>
        void tableList_ColumnChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
                SelectDGColumn(((TableListBox)sender).DataGroup.Name, e.Item.Text);
            else
                UnselectDGColumn(((TableListBox)sender).DataGroup.Name, e.Item.Text);

        }

        /// <summary>
        /// Every row is scanned for the same Table/Column pair. A row is added only when the pair
        /// is absent and the column is not the localized STR_ALL item.
        /// </summary>
        private void SelectDGColumn(string dataGroup, string column)
        {
            bool found = false;
            foreach (DataGridViewRow row in dataGroupGridView.Rows)
            {

                if ((row.Cells["Column"].Value as string) == column && (row.Cells["TableCol"].Value as string) == dataGroup)
                    found = true;

            }

            if (column != cydeNex.Language.GetString("STR_ALL")&& !found)
            {
                // TableCol is set first, and OnTableNameChanged then fills the Column combo with
                // that table's columns, so the column value written after it is one of the combo's
                // items.
                int index = dataGroupGridView.Rows.Add(1);
                dataGroupGridView.Rows[index].Cells["TableCol"].Value = dataGroup;
                OnTableNameChanged(m_DataViewGroup.DataGroups[dataGroup], index);
                string _alias = getAlias(column, string.Empty, index);
                dataGroupGridView.Rows[index].Cells["Column"].Value = column;
                dataGroupGridView.Rows[index].Cells["Alias"].Value = _alias;

            }


        }

        /// <summary>
        /// Hold the group and column of the row about to be removed, set by UnselectDGColumn or by
        /// a row-header click; RowsRemoved reads both.
        /// </summary>
        string m_DataGroupSelected = "";
        private void UnselectDGColumn(string dataGroup, string column)
        {
            foreach (DataGridViewRow row in dataGroupGridView.Rows)
            {
                if ((row.Cells["TableCol"].Value as string) == dataGroup && (row.Cells["Column"].Value as string) == column)
                {
                    // Set before Rows.Remove, because Remove raises RowsRemoved at once and that
                    // handler reads these fields.
                    m_DataGroupSelected = dataGroup;
                    m_RowSelected = column;
                    // The row is removed and the loop ends, since a Table/Column pair appears once.
                    dataGroupGridView.Rows.Remove(row);
                    break;

                }
            }
        }

        /// <summary>
        /// With an alias given, a row Alias equal to it gives TableCol plus alias and a row Column
        /// equal to it gives TableCol plus colName, the later test winning. Comparisons ignore case
        /// under the current culture, and pieces are joined with no separator.
        /// </summary>
        private string getAlias(string colName, string alias, int index)
        {
            string _alias = string.Empty;

            if (!string.IsNullOrEmpty(alias))
            {
                if ((dataGroupGridView.Rows[index].Cells["Alias"].Value as string).Equals(alias, StringComparison.CurrentCultureIgnoreCase))
                    _alias = dataGroupGridView.Rows[index].Cells["TableCol"].Value + alias;

                if (dataGroupGridView.Rows[index].Cells["Column"].Value is string
                    && (dataGroupGridView.Rows[index].Cells["Column"].Value as string).Equals(alias, StringComparison.CurrentCultureIgnoreCase))
                    _alias = dataGroupGridView.Rows[index].Cells["TableCol"].Value + colName;
            }
            else
                foreach (DataGridViewRow row in dataGroupGridView.Rows)
                {
                    // Any row whose Column equals colName gives the TableCol of the row at index
                    // plus colName. For example, with Orders/Id already present and index on a
                    // Customers row whose Column is still empty, colName Id gives "CustomersId";
                    // with no row using Id the result is empty.
                    if (row.Cells["Column"].Value is string && (row.Cells["Column"].Value as string).Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                        _alias = dataGroupGridView.Rows[index].Cells["TableCol"].Value + colName;
                }
     
            return _alias;
        }

        /// <summary>
        /// Only the last row's Column combo is filled, with "Group.Column" entries from every data
        /// group; the Column branch of CellValueChanged splits these at the dot.
        /// </summary>
        private void AddColumnsToGridView(IDataGroupCollection dataGroups)
        {
            int index = dataGroupGridView.Rows.Count - 1;
            (dataGroupGridView["Column", index] as DataGridViewComboBoxCell).Items.Clear();

            foreach (PortalBuilder.Model.IDataGroup dataGroup in dataGroups)
            {
                

                foreach (PortalBuilder.Model.IDGColumn dgColumn in dataGroup.DGColumns)
                {
                    (dataGroupGridView["Column", index] as DataGridViewComboBoxCell).Items.Add(dataGroup.Name + "." + dgColumn.Name);

                }


                
            }
           
        }

        /// <summary>
        /// The value is cleared before the items, so a column from the previously chosen table does
        /// not stay in the cell. The new items are bare column names, unlike the "Group.Column"
        /// entries from AddColumnsToGridView.
        /// </summary>
        private void OnTableNameChanged(PortalBuilder.Model.IDataGroup dataGroup, int rowIndex)
        {
            (dataGroupGridView["Column", rowIndex] as DataGridViewComboBoxCell).Value = null;
            (dataGroupGridView["Column", rowIndex] as DataGridViewComboBoxCell).Items.Clear();
            foreach (PortalBuilder.Model.IDGColumn col in dataGroup.DGColumns)
            {
                
                (dataGroupGridView["Column", rowIndex] as DataGridViewComboBoxCell).Items.Add(col.Name);
          
            }
        }

        /// <summary>
        /// TableCol and Column are filled only when TableCol is still empty. TableCol is written
        /// first because its change handler clears the Column cell, so writing Column afterwards
        /// keeps it. The alias is recomputed in every case.
        /// </summary>
        private void OnColumnNameChanged(PortalBuilder.Model.IDataGroup iDataGroup, int rowIndex)
        {
            if (dataGroupGridView["TableCol", rowIndex].Value == null)
            {

                dataGroupGridView["TableCol", rowIndex].Value = iDataGroup.Name;
                dataGroupGridView["Column", rowIndex].Value = m_SelectedDGColumn;
            }
            dataGroupGridView["Alias", rowIndex].Value = getAlias(m_SelectedDGColumn, "", rowIndex);
      
        }

        
        /// <summary>
        /// The code reads columns only by name, so their display order (Column, Alias, TableCol,
        /// SortType) can change without touching the lookups.
        /// </summary>
        private void AddDataGridColumns()
        {
            DataTable dt = new DataTable();


            DataGridViewComboBoxColumn columnCombo = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn alias = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn tableCol = new DataGridViewComboBoxColumn();
            SortTypeCollumn SortTypeCol = new SortTypeCollumn();
         
            columnCombo.HeaderText = cydeNex.Language.GetString("STR_GRID_COLUMN_COLUMN");
            columnCombo.Name = "Column";

            alias.HeaderText = cydeNex.Language.GetString("STR_GRID_COLUMN_DATA_ALIAS");
            alias.Name = "Alias";

            tableCol.HeaderText = cydeNex.Language.GetString("STR_GRID_COLUMN_TABLECOL");
            tableCol.Name = "TableCol";

            SortTypeCol.HeaderText = cydeNex.Language.GetString("STR_GRID_COLUMN_SORTTYPE");
            SortTypeCol.Name = "SortType";

             dataGroupGridView.Columns.Add(columnCombo);   
            dataGroupGridView.Columns.Add(alias);
            dataGroupGridView.Columns.Add(tableCol);
            dataGroupGridView.Columns.Add(SortTypeCol);

        }

        private void btnAddRelation_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed by the using block after its Relation has been
            // read; on OK the relation gets a display control, is added to the model and marks the
            // control dirty.
            using (ucRelation relation = new ucRelation(m_DataViewGroup))
            {
                relation.ShowDialog();
                if (relation.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    flowpnlRelations.Controls.Add(new ucRelationships(relation.Relation));
                    m_DataViewGroup.Relations.Add(relation.Relation);
                    IsDirty = true;
                }
            }
        }

        void TestDataBase()
        {


            // Creates the provider manager registered as SQLDBProvider, initializes it with null,
            // and passes the current group to the data model provider's CreateView.
            IDBProviderManager dbManager = oXDBProviderManagerFactory.Factory.Create("SQLDBProvider");
            dbManager.InitializeProvider(null);

            PortalBuilder.DatabaseProvider.IDBDataModelProvider provider = (PortalBuilder.DatabaseProvider.IDBDataModelProvider)dbManager.GetProvider(typeof(PortalBuilder.DatabaseProvider.IDBDataModelProvider));
            DBProviderReturn<bool> _ret = provider.CreateView(m_DataViewGroup);
        }

        private void dataGroupGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            IsDirty = true;
            IDataGroup dataGroup = null;
            List<String> checkedItems = null;
            // The group is looked up in the portal's data model by the name recorded before the
            // removal.
            dataGroup = oXPortalManager.Manager.Portal.DataModel.DataGroups[m_DataGroupSelected];
            // Mono's grid also removes its new-row placeholder when columns or rows are added;
            // no table is selected then.
            if (dataGroup == null)
                return;
            checkedItems = (m_TableBoxes[dataGroup.UMID]).GetSelectedItems();

            // The box item is unchecked only if it is still among the checked items, so a removal
            // that started from unchecking the box does not uncheck it a second time.
            if (checkedItems.Contains(m_RowSelected))
                m_TableBoxes[dataGroup.UMID].CheckItem(m_RowSelected, false);
        }

        private string m_RowSelected = "";

        /// <summary>
        /// Records the clicked row's column and table, so that when the grid later removes that row
        /// RowsRemoved can find the matching table box item.
        /// </summary>
        private void dataGroupGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_RowSelected = dataGroupGridView.Rows[e.RowIndex].Cells["Column"].Value as string;
            m_DataGroupSelected = dataGroupGridView.Rows[e.RowIndex].Cells["TableCol"].Value as string;

        }





        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The collection is walked from the end, so removing a control skips none of the others.
            for (int i = flowpnlRelations.Controls.Count - 1; i >= 0; i--)
            {
                Control ctrl = flowpnlRelations.Controls[i];

                if (ctrl is ucRelationships)
                {
                    if ((ctrl as ucRelationships).Selected)
                    {
                        // The relation is removed from the model before the control is disposed,
                        // because it is read from that control.
                        m_DataViewGroup.Relations.Remove((ctrl as ucRelationships).Relation);
                        flowpnlRelations.Controls.Remove(ctrl);
                        ctrl.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Each selected relationship gets its own modal edit dialog. On OK only the display
        /// control's Relation is reassigned; the model's Relations list is not written here.
        /// </summary>
        private void ribbonMenuButton1_Click(object sender, EventArgs e)
        {
            foreach (Control ctrl in flowpnlRelations.Controls)
            {

                if (ctrl is ucRelationships)
                {
                    if ((ctrl as ucRelationships).Selected)
                    {
                        using (ucRelation relation = new ucRelation(m_DataViewGroup, (ctrl as ucRelationships).Relation))
                        {
                            relation.ShowDialog();
                            if (relation.DialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                (ctrl as ucRelationships).Relation = relation.Relation;
                            }
                        }

                    }
                }
            }
        }



        #region IDataViewGroupModelDesigner Members

        public PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get { return m_PropertyGridValueChanged; }
        }

        /// <summary>
        /// Acts only on a Name change of an IDataViewGroup: the window title takes the new value
        /// and the control is marked dirty. Other properties and other instances are ignored.
        /// </summary>
        private void OnPropertyGridValueChanged(object sender, PropertyGridValueChangedArgs e)
        {
            if (e.Instance is PortalBuilder.Model.IDataViewGroup)
            {
                if (e.PropertyName == "Name")
                {
                    m_WorkspaceWindow.Title = e.NewValue.ToString();
                    IsDirty = true;
                }

            }

        }

        #endregion

    }
}
