/*
 * Edits one data view group in a WinForms designer. A top grid lists the columns chosen for the
 * view with their aliases, the lower-left panel holds one checkable list box per data group, and
 * the lower-right panel shows relationships. Assigning DataViewGroup or Model loads the grid and
 * relationship panel, and selecting the workspace window adds the table boxes and checks the
 * stored columns. Checking a column adds a grid row and unchecking removes it, while table,
 * relation, grid-edit and Name changes set IsDirty. Save rebuilds the group's columns and aliases
 * from the grid rows and hands the group back to the portal manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;

using System.Collections;

using obleRix.DataViewGroupDesigner;

namespace PortalBuilder.DataViewGroupDesigner
{
    public partial class ucDataViewGroupDesigner : UserControl, IDataViewGroupModelDesigner
    {
        /// <summary>
        /// Created once in the constructor, so PropertyGridValueChanged returns the same delegate
        /// instance on every read.
        /// </summary>
        private PropertyGridValueEventHandler m_PropertyGridValueChanged;
        private IDataViewGroup m_DataViewGroup;
        /// <summary>
        /// Keyed by the data group's UMID. ShowTable detects existing boxes by DataGroup reference,
        /// so two distinct data group objects sharing a UMID make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, TableListBox> m_TableBoxes;
        /// <summary>
        /// Holds the view's rows and is the only source Save reads columns and aliases from;
        /// CreateDataGroupViewGrid assigns it in the constructor.
        /// </summary>
        private DataViewGroupGrid m_DataViewGroupGrid = null;

        public event CancelEventHandler Saving;
        public event EventHandler Saved;

        public event EventHandler DirtyChanged;
        public event EventHandler SelectedGridObjectChanged;

        /// <summary>
        /// Order matters: InitializeComponent must build splitContainer1 before
        /// CreateDataGroupViewGrid adds the grid into its Panel1, and m_TableBoxes must exist
        /// before any ShowTable call.
        /// </summary>
        public ucDataViewGroupDesigner()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            AddDataGridColumns();
            m_TableBoxes = new Dictionary<string, TableListBox>();
            m_PropertyGridValueChanged = new PropertyGridValueEventHandler(OnPropertyGridValueChanged);
            CreateDataGroupViewGrid();

        }



        /// <summary>
        /// Only this setter (and Model, which calls it) reloads the grid and relationship panel.
        /// SelectedObject and SelectedElement replace the same field without reloading.
        /// </summary>
        public IDataViewGroup DataViewGroup
        {
            get { return m_DataViewGroup; }
            set 
            { 
                m_DataViewGroup = value;
                OnDataViewGroupChanged();
            }
        }

        public Dictionary<string, TableListBox> TableBoxes
        {
            get { return m_TableBoxes; }
            set { m_TableBoxes = value; }
        }

        #region IModelDesigner Members
       

        /// <summary>
        /// The setter casts, so a value that is not an IDataViewGroup throws InvalidCastException,
        /// while null passes through and skips the reload in OnDataViewGroupChanged.
        /// </summary>
        public IBaseModel Model
        {
            get
            {
                return m_DataViewGroup;
            }
            set
            {
                DataViewGroup = (IDataViewGroup)value;
            }
        }

        public string ModelType
        {
            get { return "DataViewGroup"; }
        }

        
        
        #region undo stuff (not used)

        /// <summary>
        /// Each Allow flag in this region starts false and is never assigned in this class, so
        /// every Allow getter returns false and the matching action method throws.
        /// </summary>
        private bool m_AllowUndo = false;

        public bool AllowUndo
        {
            get { return m_AllowUndo; }
        }

        public bool Undo()
        {
            throw new Exception("The method or operation is not implemented.");
        }



        private bool m_AllowRedo = false;

        public bool AllowRedo
        {
            get { return m_AllowRedo; }
        }

        public bool Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }



        private bool m_AllowCut = false;

        public bool AllowCut
        {
            get { return m_AllowCut; }
        }

        public bool Cut()
        {
            throw new Exception("The method or operation is not implemented.");
        }



        private bool m_AllowCopy = false;

        public bool AllowCopy
        {
            get { return m_AllowCopy; }
        }

        public bool Copy()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private bool m_AllowPaste = false;

        public bool AllowPaste
        {
            get { return m_AllowPaste; }
        }

        public bool Paste()
        {
            throw new Exception("The method or operation is not implemented.");
        }



        private bool m_AllowDelete = false;

        public bool AllowDelete
        {
            get { return m_AllowDelete; }
        }

        public bool Delete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion


        /// <summary>
        /// Save works in this order: raise Saving, validate the name, take the group out of the
        /// data model, rebuild DGColumns and Aliases from the grid rows, add the group back, raise
        /// Saved, then clear IsDirty.
        /// </summary>
        public bool Save()
        {

            // IsDirty is cleared only once the save completes, so a cancelled or rejected save
            // leaves the designer marked dirty.

            // raise saving event 
            CancelEventArgs e = new CancelEventArgs(false);
            // A handler can set Cancel to true, which returns false before the group or the data
            // model is touched.
            if (Saving != null) Saving(this, e);
            //cancel save, if nessesary
            if (e.Cancel) return false;


            // SelectedObject returns m_DataViewGroup, so doa and m_DataViewGroup are the same
            // object here.
            IDataViewGroup doa = SelectedObject as IDataViewGroup;
            // Only a literal space is tested. "Orders View" and an all-blank name are both
            // rejected with the localized message, while "OrdersView" passes.
            if (doa.Name.Contains(" ") || string.IsNullOrEmpty(doa.Name.Trim()))
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_GROUP_NO_WHITE_SPACE"));
                return false;
            }
            else
            {
                m_DataViewGroup.Name = doa.Name;
            }

            // The group is taken out of the data model only after the name check passes. It is
            // added back at the end, through AddDataViewGroup.
            if (m_DataViewGroup != null && ((IList)oXPortalManager.Manager.Portal.DataModel.DataViewGroups).Contains(m_DataViewGroup))
            {
                oXPortalManager.Manager.RemoveDataViewGroup(m_DataViewGroup);
            }


            // Both collections are emptied so the saved group holds exactly the grid's columns, in
            // row order.
            m_DataViewGroup.DGColumns.Clear();
            m_DataViewGroup.Aliases.Clear();

            foreach (DataViewGroupGridRow row in m_DataViewGroupGrid.Rows)
            {

                // Rows with no DGColumn are skipped and add nothing to DGColumns or Aliases.
                if (row.DGColumn == null) // must be empty row 
                {
                    continue;
                }
                IDGColumn dgColumn = row.DGColumn;
                // A blank alias falls back to the column name. For example, column "Id" in group
                // "Orders" with an empty alias stores key "Orders.Id" with alias "Id".
                string alias = string.IsNullOrEmpty(row.Alias) ? dgColumn.Name : row.Alias;
                m_DataViewGroup.DGColumns.Add(dgColumn);
                m_DataViewGroup.Aliases.Add(string.Format("{0}.{1}", dgColumn.DataGroup.Name, dgColumn.Name), alias);

            }


            // This second pass gives every column whose GetAlias result is null or empty its own
            // name as alias, using the same "group.column" key format.
            foreach (IDGColumn dgc in m_DataViewGroup.DGColumns)
            {
                string alias = m_DataViewGroup.GetAlias(dgc);
                if (string.IsNullOrEmpty(alias))
                {
                    string key = dgc.DataGroup.Name + "." + dgc.Name;
                    m_DataViewGroup.Aliases.Add(key, dgc.Name);
                }
            }


            // Saved is raised only after the group is back in the data model, and IsDirty = false
            // then raises DirtyChanged.
            oXPortalManager.Manager.AddDataViewGroup(m_DataViewGroup);
            if (Saved != null) Saved(this, System.EventArgs.Empty);

            IsDirty = false;


            return true;



        }


        /// <summary>
        /// Assigns the field directly: no reload and no event, unlike DataViewGroup and
        /// SelectedObject.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                return this.m_DataViewGroup;
            }
            set
            {
                this.m_DataViewGroup = (IDataViewGroup)value;
            }
        }

        #endregion


        #region IWindowContent members

        public Control Control
        {
            get { return this; }
        }

        private IWorkspaceWindow m_WorkspaceWindow;

        /// <summary>
        /// The old window's handlers are detached before the new ones attach, so only the current
        /// window drives selection. Assigning null just detaches.
        /// </summary>
        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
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

        /// <summary>
        /// Runs on every selection and sets SelectedObject, which raises SelectedGridObjectChanged.
        /// ShowTable skips groups that already have a box, so repeated selections add no duplicate
        /// boxes. Each stored column is checked in its group's box, at a cost of groups × columns
        /// comparisons.
        /// </summary>
        void m_WorkspaceWindow_WindowSelected(object sender, EventArgs e)
        {
            this.m_WorkspaceWindow.Title = m_DataViewGroup.Name;
            this.SelectedObject = m_DataViewGroup;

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
        /// Matches boxes to the column's DataGroup by reference, then checks the item with the
        /// column's name in each matching box.
        /// </summary>
        private void CheckDGColumn(IDGColumn dgColumn)
        {
            foreach (Control control in pnlTables.Controls)
            {
                if (control is TableListBox)
                {
                    TableListBox tableBox = control as TableListBox;
                    if (tableBox.DataGroup == dgColumn.DataGroup)
                        tableBox.CheckItem(dgColumn.Name, true);
                }
            }
        }

        #endregion

        #region IModelDesigner

        private bool m_IsDirty = false;

        /// <summary>
        /// The setter raises DirtyChanged on every assignment, even when the value is unchanged.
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

        private bool m_IsReadOnly = false;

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

        private bool m_IsViewOnly = false;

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

        public void OnDirtyChanged()
        {
            if (DirtyChanged != null) DirtyChanged(this, System.EventArgs.Empty);
        }

        public bool CloseContent()
        {
            return true;
        }

        /// <summary>
        /// Returns three entries: the portal's data model, the group's DataGroups collection and
        /// its DGColumns collection, each collection added as one item rather than flattened.
        /// </summary>
        public IEnumerable GetObjects()
        {
            ArrayList objects = new ArrayList();
            objects.Add(oXPortalManager.Manager.Portal.DataModel);
            objects.Add(m_DataViewGroup.DataGroups);
            objects.Add(m_DataViewGroup.DGColumns);
            return objects;
        }

        /// <summary>
        /// The setter replaces the edited group and raises SelectedGridObjectChanged, but it does
        /// not reload the grid or relationship panel.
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
            if (SelectedGridObjectChanged != null) SelectedGridObjectChanged(this, System.EventArgs.Empty);
        }


        #endregion

        /// <summary>
        /// The factory-built dialog allows multiple selection. On OK, each selected group is
        /// appended to DataGroups, shown as a table box and offered as available grid columns.
        /// Nothing here checks whether the group is already in DataGroups; ShowTable then adds no
        /// second box.
        /// </summary>
        private void btnAddTable_Click(object sender, EventArgs e)
        {
            ISelectDataGroupDialog d = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
            d.AllowMultiSelect = true;

            IWorkspaceDialog dialog = oXWorkSpace.WorkSpace.CreateDialog(d);
            DialogResult result = dialog.ShowWorkspaceDialog();

            if (result == DialogResult.OK)
            {
                foreach (IDataGroup dataGroup in d.SelectedDataGroups)
                {
                    m_DataViewGroup.DataGroups.Add(dataGroup);
                    ShowTable(dataGroup);
                    m_DataViewGroupGrid.AddAvailableColumns(dataGroup);
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// A new box is added both to pnlTables and to m_TableBoxes, and its ColumnChecked handler
        /// is attached exactly once, when the box is created.
        /// </summary>
        private void ShowTable(IDataGroup dataGroup)
        {
            bool alreadyThere = false;

            foreach (Control control in pnlTables.Controls)
            {
                if (control is TableListBox)
                {
                    TableListBox tbl = control as TableListBox;
                    if (tbl.DataGroup == dataGroup)
                    {
                        alreadyThere = true;
                    }
                }
            }

            if (!alreadyThere)
            {
                TableListBox tableList = new TableListBox(dataGroup);
                pnlTables.Controls.Add(tableList);
                m_TableBoxes.Add(dataGroup.UMID, tableList);

                tableList.ColumnChecked += new ItemCheckedEventHandler(tableList_ColumnChecked);
            }


        }

        /// <summary>
        /// Each list item's Tag carries its IDGColumn, and items without one are ignored. The
        /// ContainsViewColumn checks mean a column gets at most one grid row from checking, and
        /// IsDirty is set only when the grid actually changes.
        /// </summary>
        void tableList_ColumnChecked(object sender, ItemCheckedEventArgs e)
        {
            // get the doagroupcolumn
            IDGColumn dgColumn = e.Item.Tag as IDGColumn;
            if (dgColumn == null) return;

            if (e.Item.Checked)
            {
                if (m_DataViewGroupGrid.ContainsViewColumn(dgColumn) == false)
                {
                    m_DataViewGroupGrid.AddViewColumn(dgColumn);
                    IsDirty = true;
                }
            }
            else
            {

                if (m_DataViewGroupGrid.ContainsViewColumn(dgColumn))
                {
                    m_DataViewGroupGrid.RemoveViewColumn(dgColumn);
                    IsDirty = true;
                }

            }
        }

        private void AddDataGridColumns()
        {
            DataTable dataTable = new DataTable();
            DataGridViewComboBoxColumn dataGroupCol = new DataGridViewComboBoxColumn();
            DataGridViewTextBoxColumn aliasColumn = new DataGridViewTextBoxColumn();
            DataGridViewComboBoxColumn dgColumn = new DataGridViewComboBoxColumn();
            SortTypeCollumn sortType = new SortTypeCollumn();
        }



        /// <summary>
        /// The modal dialog is disposed after either result. On OK the relation is added both as a
        /// display control and to the group's Relations.
        /// </summary>
        private void btnAddRelation_Click(object sender, EventArgs e)
        {
            ucRelation ucRel = new ucRelation(m_DataViewGroup);
            ucRel.ShowDialog();
            if (ucRel.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                flowpnlRelations.Controls.Add(new ucRelationships(ucRel.Relation));

                m_DataViewGroup.Relations.Add(ucRel.Relation);
                IsDirty = true;
            }
            ucRel.Dispose();

        }

        /// <summary>
        /// Iterates a copy of the Controls collection because removing controls from it while
        /// enumerating it directly would invalidate the enumerator. Every selected relationship is
        /// removed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (Control control in new ArrayList(flowpnlRelations.Controls))
            {
                if (control is ucRelationships)
                {
                    if ((control as ucRelationships).Selected)
                    {
                        m_DataViewGroup.Relations.Remove((control as ucRelationships).Relation);
                        flowpnlRelations.Controls.Remove(control);
                        IsDirty = true;
                    }

                }
            }
        }

        /// <summary>
        /// Opens one dialog for each selected relationship in turn. On OK the display control takes
        /// the dialog's Relation.
        /// </summary>
        private void ribbonMenuButton1_Click(object sender, EventArgs e)
        {
            foreach (Control control in flowpnlRelations.Controls)
            {
                if (control is ucRelationships)
                {
                    if ((control as ucRelationships).Selected)
                    {
                        ucRelation ucRel = new ucRelation(m_DataViewGroup, (control as ucRelationships).Relation);
                        ucRel.ShowDialog();
                        if (ucRel.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            (control as ucRelationships).Relation = ucRel.Relation;
                            IsDirty = true;
                        }
                        ucRel.Dispose();
                    }

                }
            }
        }

        #region IPropertyGridObject Members

        public PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get { return m_PropertyGridValueChanged; }
        }

        /// <summary>
        /// Reacts only to a Name change on an IDataViewGroup instance, copying the new value into
        /// the window title.
        /// </summary>
        private void OnPropertyGridValueChanged(object sender, PropertyGridValueChangedArgs e)
        {
            if (e.Instance is IDataViewGroup)
            {
                if (e.PropertyName == "Name")
                {
                    this.m_WorkspaceWindow.Title = e.NewValue.ToString();
                    IsDirty = true;
                }
            }
        }

        // Grids 

        private void CreateDataGroupViewGrid()
        {
            // splitContainer1.Panel1 gets no controls in InitializeComponent, so the docked grid
            // fills the whole top area.
            m_DataViewGroupGrid = new DataViewGroupGrid();
            m_DataViewGroupGrid.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(m_DataViewGroupGrid);
        }

        /// <summary>
        /// Table boxes are not built here; that happens when the workspace window is selected.
        /// </summary>
        private void OnDataViewGroupChanged()
        {
            if (m_WorkspaceWindow != null && m_DataViewGroup != null)
                this.m_WorkspaceWindow.Title = m_DataViewGroup.Name;

            if (m_DataViewGroup != null)
            {
                // Display the fields
                foreach (IDataGroup dataGroup in m_DataViewGroup.DataGroups)
                {
                    m_DataViewGroupGrid.AddAvailableColumns(dataGroup);
                }

                if (m_DataViewGroup.DGColumns != null && m_DataViewGroup.DGColumns.Count > 0)
                {
                    // Rows.Add(n) adds n blank rows and the loop fills rows 0 to n-1 by index. For
                    // example, three stored columns add three rows and fill indexes 0, 1 and 2.
                    m_DataViewGroupGrid.Rows.Add(m_DataViewGroup.DGColumns.Count);
                    int i = 0;
                    foreach (IDGColumn dgc in m_DataViewGroup.DGColumns)
                    {
                        m_DataViewGroupGrid[i].DGColumn = dgc;
                        m_DataViewGroupGrid[i].Alias = m_DataViewGroup.GetAlias(dgc);
                        i++;
                    }
                }


                // The relationship panel is cleared and rebuilt from Relations, so it always shows
                // the current group's relations only.
                flowpnlRelations.Controls.Clear();
                foreach (IRelationShip rs in m_DataViewGroup.Relations)
                {
                    flowpnlRelations.Controls.Add(new ucRelationships(rs));
                }

            }

            // This subscribes on every assignment of DataViewGroup, including null. The handler is
            // detached first, so repeated assignments leave a single subscription.
            m_DataViewGroupGrid.CellEndEdit -= new DataGridViewCellEventHandler(m_DataViewGroupGrid_CellEndEdit);
            m_DataViewGroupGrid.CellEndEdit += new DataGridViewCellEventHandler(m_DataViewGroupGrid_CellEndEdit);

        }

        /// <summary>
        /// Any completed cell edit marks the designer dirty, even if the value did not change.
        /// </summary>
        void m_DataViewGroupGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            IsDirty = true;
        }

        #endregion
    }
}
