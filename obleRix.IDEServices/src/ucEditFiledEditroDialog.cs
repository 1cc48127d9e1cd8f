/*
 * Dialog content for editing a list of grid columns. Each IDGColumn becomes a row in an embedded
 * DataGridView, and that row holds a FieldItem. In the row the user picks a control type from a
 * combo box, can mark the field mandatory, and can reorder or delete rows with the side buttons.
 * The custom cells keep no value of their own; they read and write straight through the row's
 * FieldItem, so the grid and the items stay in step. FieldItems hands back clones of those items
 * in current row order, and IDialogContent gives the host the control, its size and the owning
 * workspace dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Model;

using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.IDEServices
{
    public partial class ucEditFiledEditroDialog : UserControl, IDialogContent
    {
        #region 构造函数
        private ucEditFiledEditroDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the grid from the columns and control type and docks it into pnlGrid. The side
        /// buttons stay disabled until the grid reports a selected or displayed row.
        /// </summary>
        public ucEditFiledEditroDialog(List<IDGColumn> listColumns, Type contolType) :
            this()
        {
            grid = new ColumnControlGridView(listColumns,contolType);
            pnlGrid.Controls.Add(grid);

            grid.RowStateChanged += new DataGridViewRowStateChangedEventHandler(grid_RowStateChanged);
            this.pnlButtons.Enabled = false;
        }

        /// <summary>
        /// Defaults the control type to IDataBindControl, which also adds the mandatory column and
        /// the per-data-type control lists.
        /// </summary>
        public ucEditFiledEditroDialog(List<IDGColumn> listColumns):
            this(listColumns,typeof(IDataBindControl))
        {
        }

        private void grid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Any other kind of state change turns the buttons off again; the button handlers
            // still return early when no row is selected.
            if (e.StateChanged == DataGridViewElementStates.Selected || e.StateChanged == DataGridViewElementStates.Displayed)
                this.pnlButtons.Enabled = true;
            else this.pnlButtons.Enabled = false;
        }

        ~ucEditFiledEditroDialog()
        {
        }
        #endregion

        #region IDialogContent 成员
        /// <summary>
        /// Hands the host this control itself as the dialog body.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// The setter moves the Closing subscription from the previous dialog to the new one, so at
        /// most one dialog is listened to; assigning null just detaches.
        /// </summary>
        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return this.m_WorkspaceDialog;
            }
            set
            {
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                this.m_WorkspaceDialog = value;

                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);

                this.OnWorksapaceDialogChanged();
            }
        }
        /// <summary>
        /// Fixed size requested from the host, independent of the designer size of 273 by 251.
        /// </summary>
        public System.Drawing.Size DialogSize
        {
            get { return new System.Drawing.Size(400, 250); }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Walks the rows in display order, so moves made with the up and down buttons and any
        /// deletions show in the result. Each item is cloned, so callers can change the list
        /// without touching the grid; the clone still points to the same DGColumn.
        /// </summary>
        internal List<FieldItem> FieldItems
        {
            get
            {
                List<FieldItem> items = new List<FieldItem>(
                    );
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    if (row is ColumnControlGridView.ColumnControlRow)
                        items.Add(
                            (row as ColumnControlGridView.ColumnControlRow).FiledItem.Clone() as FieldItem
                            );
                }
                return items;
            }
        } 
        #endregion

        #region Function
        private void OnWorksapaceDialogChanged()
        {
        }
        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
        }
        #endregion

        #region 表格处理
        /// <summary>
        /// Grid that shows one row per column. User row additions and deletions are turned off, so
        /// rows change only through the constructor and the dialog's buttons, and single full-row
        /// selection gives the buttons exactly one row to act on.
        /// </summary>
        internal class ColumnControlGridView : DataGridView
        {
            public ColumnControlGridView(Type contolType)
            {
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.ShowCellErrors = false;
                this.RowHeadersVisible = false;

                this.Dock = DockStyle.Fill;

                // New rows made from the template carry no FieldItem, so their cells fall back to
                // the base DataGridView behaviour.
                this.RowTemplate = new ColumnControlRow();


                this.Columns.Add(new ColumnNameColumn());
                this.Columns.Add(new ControlTypeColumn(contolType));

                // The mandatory check box column exists only in the IDataBindControl mode.
                if (contolType == typeof(IDataBindControl))
                    this.Columns.Add(new IsMandatoryColumn());

                // Data errors are swallowed here and in OnDataError, so a bad cell value never
                // throws.
                this.DataError += new DataGridViewDataErrorEventHandler(ColumnControlGridView_DataError);

                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.MultiSelect = false;
            }

            private void ColumnControlGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
            {
                e.ThrowException = false;
            }

            public ColumnControlGridView(List<IDGColumn> listColumns,Type contolType):
                this(contolType)
            {
                // Null or empty input leaves the grid with no rows. Each column gets a fresh
                // FieldItem that is not mandatory and has no control type yet; the control type
                // cell fills in a default the first time it is read.
                if (listColumns != null && listColumns.Count > 0)
                {
                    FieldItem item;
                    foreach (IDGColumn column in listColumns)
                    {
                        item = new FieldItem();

                        item.DGColumn = column;
                        item.IsMandatory = false;
                        this.Rows.Add(new ColumnControlRow(item));
                    }

                }
            }

            protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
            {
                // Cancels the error, stops the exception and passes false so the base shows no
                // error dialog either.
                e.Cancel = true;
                e.ThrowException = false;
                base.OnDataError(false, e);
            }

            #region 处理行行
            /// <summary>
            /// Row that owns the FieldItem edited by its cells; every custom cell reaches the item
            /// through OwningRow.
            /// </summary>
            internal class ColumnControlRow : DataGridViewRow
            {
                private FieldItem m_FiledItem = null;

                public ColumnControlRow()
                {
                }

                public ColumnControlRow(FieldItem fi):
                    this()
                {
                    m_FiledItem = fi;
                }

                public override object Clone()
                {
                    // Deep-copies the FieldItem so a copied row does not edit the original's item;
                    // a row without an item clones with none.
                    ColumnControlRow row = base.Clone() as ColumnControlRow;
                    if (this.m_FiledItem != null)
                        row.m_FiledItem = this.m_FiledItem.Clone() as FieldItem;
                    return row;
                }

                internal FieldItem FiledItem
                {
                    get { return this.m_FiledItem; }
                }
            } 
            #endregion

            #region 处理列
            #region 列：控件类型列
            /// <summary>
            /// Combo column listing model names for the control type; the type is passed to the
            /// cell template, and each row's cell is cloned from that template.
            /// </summary>
            internal class ControlTypeColumn:DataGridViewColumn
            {
                private Type m_ContolType = null;

                public ControlTypeColumn():base(new ControlTypeColumnCell(typeof(IDataBindControl)))
                {
                    this.HeaderText = cydeNex.Language.GetString("STR_ControlType");
                    this.m_ContolType = typeof(IDataBindControl);
                    this.Width = 200;
                }

                public ControlTypeColumn(Type contolType):base(new ControlTypeColumnCell(contolType))
                {
                    this.HeaderText = cydeNex.Language.GetString("STR_ControlType");
                    this.m_ContolType = contolType;
                    this.Width = 200;
                }

                #region 列
                /// <summary>
                /// Combo cell whose list and value come from the row's FieldItem rather than from
                /// the column.
                /// </summary>
                internal class ControlTypeColumnCell : DataGridViewComboBoxCell
                {
                    private Type m_ContolType = null;

                    public ControlTypeColumnCell()
                    {
                        this.m_ContolType = typeof(IDataBindControl);
                    }

                    public ControlTypeColumnCell(Type contolType)
                    {
                        this.m_ContolType = contolType;
                    }

                    /// <summary>
                    /// Rebuilt from oXModelFactory on every read, ignoring any value set earlier. A
                    /// non-IDataBindControl type lists the models implementing that interface.
                    /// Otherwise the list depends on the row's DGColumn.DataType: "FileType" gives
                    /// IFileUpload models followed by IViewFile models, "ImageType" gives
                    /// IImageUpload then IViewImage models, and any other type gives
                    /// IDataBindControl models. A cell without a FieldItem gets an empty list.
                    /// </summary>
                    public override object DataSource
                    {
                        get
                        {

                            List<string> items = new List<string>();
                            if (this.m_ContolType != typeof(IDataBindControl))
                            {
                                items = new List<string>(oXModelFactory.Factory.GetModelsByInterface(this.m_ContolType));
                                return items;
                            }
                            if (this.FieldItem != null)
                            {
                                List<string> filelist, viewfileList, imagelist, viewimageList;

                                switch (this.FieldItem.DGColumn.DataType)
                                {
                                    case "FileType":
                                        filelist = new List<string>(oXModelFactory.Factory.GetModelsByInterface(typeof(IFileUpload)));
                                        viewfileList = new List<string>(oXModelFactory.Factory.GetModelsByInterface(typeof(IViewFile)));
                                        items.Clear();
                                        items.AddRange(filelist);
                                        items.AddRange(viewfileList);
                                        break;
                                    case "ImageType":
                                         imagelist = new List<string>(oXModelFactory.Factory.GetModelsByInterface(typeof(IImageUpload)));
                                         viewimageList = new List<string>(oXModelFactory.Factory.GetModelsByInterface(typeof(IViewImage)));
                                         items.Clear();
                                         items.AddRange(imagelist);
                                         items.AddRange(viewimageList);
                                        break;
                                    default:
                                         items = new List<string>(oXModelFactory.Factory.GetModelsByInterface(this.m_ContolType));
                                        break;
                                }
                            }


                            return items;
                        }
                        set
                        {
                            base.DataSource = value;
                        }
                    }

                    public FieldItem FieldItem
                    {
                        get
                        {
                            if (this.OwningRow is ColumnControlRow)
                                return (this.OwningRow as ColumnControlRow).FiledItem;
                            return null;
                        }
                    }

                    /// <summary>
                    /// Stores the chosen name in the FieldItem before the base stores it; a null
                    /// value leaves the item unchanged.
                    /// </summary>
                    protected override bool SetValue(int rowIndex, object value)
                    {
                        if (this.FieldItem != null && value != null)
                        {
                             this.FieldItem.ControlType = value.ToString();
                        }


                        return base.SetValue(rowIndex, value);
                    }

                    /// <summary>
                    /// When no control type has been chosen yet, the first entry of DataSource
                    /// becomes the default and is written into the FieldItem. FieldItems then
                    /// reports it even if the user never opens the combo; for example, a "FileType"
                    /// row defaults to the first IFileUpload model. The item's value is returned
                    /// instead of the cell's own stored value.
                    /// </summary>
                    protected override object GetValue(int rowIndex)
                    {
                        if (this.FieldItem != null)
                        {
                            if (string.IsNullOrEmpty(this.FieldItem.ControlType))
                            {
                                this.FieldItem.ControlType = ((List<string>)this.DataSource)[0];
                                switch (this.FieldItem.DGColumn.DataType)
                                {
                                    case "FileType":
                                        break;
                                    case "ImageType":
                                        break;
                                }
                            }

                            return this.FieldItem.ControlType;
                        }
                        return base.GetValue(rowIndex);
                    }
                    public override Type FormattedValueType
                    {
                        get
                        {
                            Type baseFormattedValueType = base.FormattedValueType;
                            return typeof(string);
                        }
                    }

                    /// <summary>
                    /// Copies the control type so cells cloned from the column template offer the
                    /// same list as the template.
                    /// </summary>
                    public override object Clone()
                    {
                        ControlTypeColumnCell cell = base.Clone() as ControlTypeColumnCell;
                        cell.m_ContolType = this.m_ContolType;
                        return cell;
                    }

                    /// <summary>
                    /// Seeds the default control type before formatting, so the first paint already
                    /// shows it.
                    /// </summary>
                    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                    {
                        if (this.FieldItem != null)
                            if (string.IsNullOrEmpty(this.FieldItem.ControlType))
                                this.GetValue(rowIndex);
                        return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    }

                    /// <summary>
                    /// Seeds the default once the cell is attached to a grid; a negative RowIndex,
                    /// as for a shared or template cell, is skipped.
                    /// </summary>
                    protected override void OnDataGridViewChanged()
                    {
                        base.OnDataGridViewChanged();

                        if (this.DataGridView != null)
                        {
                            if (this.RowIndex >= 0)
                            {
                                GetValue(this.RowIndex);
                            }
                        }

                    }

                }
                #endregion
            }
            #endregion

            #region 列：列名
            /// <summary>
            /// Read-only text column showing each row's DGColumn.Name.
            /// </summary>
            internal class ColumnNameColumn : DataGridViewColumn
            {
                public ColumnNameColumn() :
                    base(new ColumnNameColumnCell())
                {
                    this.ReadOnly = true;
                    this.HeaderText = cydeNex.Language.GetString("STR_Column");
                    this.Width = 100;
                }

                #region 列
                internal class ColumnNameColumnCell : DataGridViewTextBoxCell
                {
                    public ColumnNameColumnCell()
                    {
                    }

                    public FieldItem FieldItem
                    {
                        get
                        {
                            if (this.OwningRow is ColumnControlRow)
                                return (this.OwningRow as ColumnControlRow).FiledItem;
                            return null;
                        }
                    }

                    /// <summary>
                    /// Both the displayed value and the underlying value come from the FieldItem,
                    /// so the cell stores nothing itself; rows without an item use the base
                    /// behaviour.
                    /// </summary>
                    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                    {
                        if (this.FieldItem != null)
                            return this.FieldItem.DGColumn.Name;

                        return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    }

                    public override Type FormattedValueType
                    {
                        get
                        {
                            Type baseFormattedValueType = base.FormattedValueType;
                            return typeof(string);
                        }
                    }

                    protected override object GetValue(int rowIndex)
                    {
                        if (this.FieldItem != null)
                            return this.FieldItem.DGColumn.Name;
                        return base.GetValue(rowIndex);
                    }
                } 
                #endregion
            } 
            #endregion

            #region 列：是否必填
            /// <summary>
            /// Check box column bound to FieldItem.IsMandatory.
            /// </summary>
            internal class IsMandatoryColumn : DataGridViewColumn
            {
                public IsMandatoryColumn()
                    : base(new IsMandatoryColumnCell())
                {
                    this.HeaderText = cydeNex.Language.GetString("STR_IsMandatory");
                }

                #region 列
                internal class IsMandatoryColumnCell : DataGridViewCheckBoxCell
                {
                    public IsMandatoryColumnCell()
                    {
                    }

                    public FieldItem FieldItem
                    {
                        get
                        {
                            if (this.OwningRow is ColumnControlRow)
                                return (this.OwningRow as ColumnControlRow).FiledItem;
                            return null;
                        }
                    }

                    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                    {
                        if (this.FieldItem != null)
                            return this.FieldItem.IsMandatory;
                        return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    }

                    /// <summary>
                    /// Parses the value's text: "True" or "false" in any letter case sets the flag
                    /// accordingly, while text Boolean.TryParse cannot read, such as "1", sets it
                    /// to false. A null value leaves the flag as it was.
                    /// </summary>
                    protected override bool SetValue(int rowIndex, object value)
                    {
                        if (this.FieldItem != null && value != null)
                        {
                            bool nvalue = false;
                            Boolean.TryParse(value.ToString(), out nvalue);
                            this.FieldItem.IsMandatory = nvalue;
                        }

                        return base.SetValue(rowIndex, value);
                    }

                    /// <summary>
                    /// Reads from the FieldItem so the check box reflects the item even when the
                    /// base value is not set.
                    /// </summary>
                    protected override object GetValue(int rowIndex)
                    {
                        if (this.FieldItem != null)
                            return this.FieldItem.IsMandatory;
                        return base.GetValue(rowIndex);
                    }
                    public override Type FormattedValueType
                    {
                        get
                        {
                            Type baseFormattedValueType = base.FormattedValueType;
                            return typeof(Boolean);
                        }
                    }
                } 
                #endregion
            } 
            #endregion

            #endregion
        }
        #endregion

        #region 按扭处理
        /// <summary>
        /// Moves the selected row up one place; from the top it goes to the bottom. With three
        /// rows, index 0 gives next 2; after the removal two rows remain, so inserting at 2 appends
        /// it. The moved row is selected again.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count == 0)
                return;
            DataGridViewRow row, row1;

            row = this.grid.SelectedRows[0];
            this.grid.ClearSelection();

            int index = row.Index;
            int next = row.Index - 1;
            if (next < 0)
                next = this.grid.Rows.Count - 1;

            this.grid.Rows.RemoveAt(index);


            this.grid.Rows.Insert(next, row);

            row1 = this.grid.Rows[next];
            row1.Selected = true;

            this.grid.Refresh();

        }

        /// <summary>
        /// Removes the selected row, which also drops its FieldItem from FieldItems; there is no
        /// confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count == 0)
                return;
            DataGridViewRow row;

            row = this.grid.SelectedRows[0];


            int index = row.Index;

            this.grid.Rows.RemoveAt(index);
        }

        /// <summary>
        /// Moves the selected row down one place, wrapping from the bottom to the top. With three
        /// rows, index 1 gives next 2: after removing it the other rows sit at 0 and 1, and
        /// inserting at 2 puts it last. Index 2 gives next 3, which wraps to 0.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count == 0)
                return;
            DataGridViewRow row, row1;

            row = this.grid.SelectedRows[0];

            int index = row.Index;
            int next = row.Index + 1;

            if (next >= this.grid.Rows.Count)
                next = 0;

            this.grid.ClearSelection();

            row = this.grid.Rows[index];
            this.grid.Rows.RemoveAt(index);
            this.grid.Rows.Insert(next, row);
            row1 = this.grid.Rows[next];
            row1.Selected = true;
            this.grid.Refresh();
        } 
        #endregion
    }

    #region 数据项
    /// <summary>
    /// Data behind one grid row: the source column, the chosen control type name and the mandatory
    /// flag.
    /// </summary>
    internal class FieldItem:ICloneable
    {
        public object Clone()
        {
            // MemberwiseClone already copies all three fields; the clone shares the same DGColumn
            // object with the original.
            FieldItem item = MemberwiseClone() as FieldItem;

            item.DGColumn = this.DGColumn;
            item.ControlType = this.ControlType;
            return item;
        }
        public IDGColumn DGColumn = null;
        public string ControlType = null;
        public bool IsMandatory = false;
    } 
    #endregion
}
