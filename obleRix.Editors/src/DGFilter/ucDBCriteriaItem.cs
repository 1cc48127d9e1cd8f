/*
 * A row control that edits one filter criterion held in a DBCriteriaItem: an AND/OR joiner, a
 * column, a value operator and a value. On Load it fills the column list from the data group's
 * aliases (for a view group) or its columns, selects the stored column, then builds the value
 * editor for that column's type and shows the stored value. Every edit is written straight back
 * into the DBCriteriaItem and then asks the ucDBCriteria two parents up to rebuild its criteria
 * string. The + and - buttons only raise OnAddRemoveCriteria; the host adds or removes rows and
 * toggles the buttons through the properties. Load reads m_DataGroup and m_DBCriteriaItem, so rows
 * must come from the public constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.PropertyEditors.Bind;

namespace PortalBuilder.Editors.DGFilter
{
    public partial class ucDBCriteriaItem : UserControl
    {
        //#######################################
        #region Variables And Objects

        protected ucDBCriteriaItem()
        {
            InitializeComponent();

            // The designer's AND/OR items are replaced by OperatorValues.Values. Selecting index 0
            // fires cmbOperator_SelectedIndexChanged while m_DBCriteriaItem is still null, which
            // is why that handler returns early on null.
            cmbOperator.Items.Clear();
            foreach (string s in OperatorValues.Values)
                cmbOperator.Items.Add(s);
            cmbOperator.SelectedIndex = 0;
        }

        /// <summary>
        /// Created by CreateTextBox for string, int and DateTime columns; null until then.
        /// </summary>
        private PortalBuilder.IDEControls.TextBoxDropDown txtValue;

        /// <summary>
        /// Created by CreateComboBox for bool columns, offering "true" and "false".
        /// </summary>
        private ComboBox cbValue;
        /// <summary>
        /// Hosts the single current value editor; SetConditions reads Controls[0] to decide whether
        /// it must be replaced.
        /// </summary>
        private Panel pnlValue;

        private DBCriteriaItem m_DBCriteriaItem = null;
        private IDataGroup m_DataGroup = null;
        private Button btnAdd;
        private Button btnRemove;
        private ComboBox cmbValueOperator;
        private ComboBox cmbColumnName;

        private const string STR_Contains = "contains";
        private const string STR_DoesNotContain = "does not contain";
        private const string STR_Is = "is";
        private const string STR_StartsWith = "starts with";
        private const string STR_EndsWith = "ends with";

        private const string STR_IsBefore = "is before";
        private const string STR_IsAfter = "is after";

        private const string STR_Equal = "=";
        private const string STR_SmallThen = "<";
        private const string STR_GreatThen = ">";
        private const string STR_SmallEqual = "<=";
        private const string STR_GreatEqual = ">=";

        /// <summary>
        /// Raised with Add true by the + button and false by the - button.
        /// </summary>
        public event AddRemoveCriteriaEventHandler OnAddRemoveCriteria;
        private ComboBox cmbOperator;

        #endregion

        //#######################################
        #region Public
        public ucDBCriteriaItem(DBCriteriaItem dbCriteriaItem, IDataGroup dataGroup)
            : this()
        {
            m_DBCriteriaItem = dbCriteriaItem;
            m_DataGroup = dataGroup;
            // Docking to the top stacks the rows one below another in the host.
            Dock = DockStyle.Top;
        }
        #endregion

        ~ucDBCriteriaItem()
        {
            m_DBCriteriaItem = null;
            m_DataGroup = null;
        }

        private IDGColumn DGColumn
            {
                get
                {                  
                    // Returns null when no matching column or data group is found.
                    IDGColumn dgCol = null;

                    if (m_DataGroup is IDataViewGroup)
                    {
                        IDataViewGroup dvg = m_DataGroup as IDataViewGroup;

                        string s_data_group = "";
                        string s_column_name = "";
                        string s_alias = cmbColumnName.Text;

                        // Alias keys are "group.column" names and values are display aliases. The
                        // last segment after '.' is the column and the rest is the group, so
                        // "Orders.Total" yields column "Total" and group "Orders". A key must
                        // contain a '.', or Substring gets a negative length and throws. If
                        // several keys share the alias, the last one wins.
                        foreach (KeyValuePair<string, string> kv in dvg.Aliases)
                        {
                            if (kv.Value == s_alias)
                            {
                                string columnFullName = kv.Key.ToString();
                                string[] tablecolumn = columnFullName.Split('.');

                                s_column_name = tablecolumn[tablecolumn.Length - 1];
                                s_data_group = columnFullName.Substring(0, 
                                    columnFullName.Length - s_column_name.Length - 1);
                            }
                        }

                        // If no alias matched, both names are still empty and this looks for a
                        // group whose Name is "".
                        foreach(IDataGroup d in dvg.DataGroups)
                            if (d.Name == s_data_group)
                            {
                                dgCol = d.DGColumns[s_column_name];
                                break;
                            }
                    }
                    else
                        dgCol = m_DataGroup.DGColumns[cmbColumnName.Text];

                    return dgCol;
                }
            }
        //#######################################
        #region Methods

        private void ucCriteria_Load(object sender, EventArgs e)
        {
            if (m_DataGroup is IDataViewGroup)
            {   
                
                foreach (string s in (m_DataGroup as IDataViewGroup).Aliases.Values)
                    cmbColumnName.Items.Add(s);
            }
            else
            {
                foreach (IDGColumn col in m_DataGroup.DGColumns)
                    cmbColumnName.Items.Add(col.Name);
            }

            // When this changes the selection, cmbColumnName_SelectedIndexChanged runs and already
            // calls SetOperator; the explicit calls below also cover the case where no change
            // event fires.
            cmbColumnName.SelectedItem = m_DBCriteriaItem.ColumnName;
            SetOperator();
            // Must follow SetOperator, because the value editor only exists after SetConditions
            // has created it.
            SetValue();
            
            
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (OnAddRemoveCriteria != null)
                OnAddRemoveCriteria(this, new AddRemoveCriteriaEventArgs(true));
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (OnAddRemoveCriteria != null)
                OnAddRemoveCriteria(this, new AddRemoveCriteriaEventArgs(false));
        }

        private void cmbColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Storing the column first lets SetOperator rebuild the conditions and value editor
            // for the new column's data type.
            m_DBCriteriaItem.ColumnName = cmbColumnName.Text;
            SetOperator();
            
            // The row is hosted inside a container within ucDBCriteria, so the filter is two
            // levels up here.
            if (this.Parent.Parent is ucDBCriteria)
            {
                ucDBCriteria uc = this.Parent.Parent as ucDBCriteria;

                if (uc != null)
                {
                    uc.SetCriteriaString();
                }
            }
        }

        private void cmbValueOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The displayed text goes through ValueOperator.GetOprator before it is stored; an
            // empty selection stores an empty string.
            if (cmbValueOperator.SelectedItem != null)
                m_DBCriteriaItem.ValueOperator = ValueOperator.GetOprator(cmbValueOperator.SelectedItem.ToString());
            else
                m_DBCriteriaItem.ValueOperator = string.Empty;

            if(this.Parent.Parent is ucDBCriteria)
            {
                ucDBCriteria uc = this.Parent.Parent as ucDBCriteria;

                if (uc != null) uc.SetCriteriaString();
            }
        }

        /// <summary>
        /// Dispatches on the sender's exact runtime type. For a DateTime column whose text is not a
        /// runtime value, DateTime.Parse reads the text and it is stored as dd.MM.yyyy; otherwise
        /// the text is stored as typed. Any exception, such as an unparsable date or a null
        /// DGColumn, sets e.Cancel so focus stays in the editor. The finally block refreshes the
        /// parent's criteria string whether or not validation succeeded.
        /// </summary>
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (sender.GetType() == typeof(PortalBuilder.IDEControls.TextBoxDropDown))
                {
                    if (DGColumn.DataType == "DateTime" && !RuntimeDatabindValues.IsRuntimeValue(txtValue.Text))
                        m_DBCriteriaItem.Value = DateTime.Parse(txtValue.Text).ToString("dd.MM.yyyy");
                    else
                        m_DBCriteriaItem.Value = txtValue.Text;
                }
                else if (sender.GetType() == typeof(DateTimePicker))
                    m_DBCriteriaItem.Value = txtValue.Text;
                else if (sender.GetType() == typeof(ComboBox))
                    m_DBCriteriaItem.Value = cbValue.SelectedItem.ToString();


            }
            catch (Exception) { e.Cancel = true; }
            finally
            {
                if (this.Parent.Parent is ucDBCriteria)
                {
                    ucDBCriteria uc = this.Parent.Parent as ucDBCriteria;

                    if (uc != null) uc.SetCriteriaString();
                }

            }
              
        }

        private void SetOperator()
        {
            // The column is looked up through DGColumn, which resolves a view group's alias. If
            // none is found, the conditions and the value editor are left as they were.
            IDGColumn DGcolumn = DGColumn;
            if (DGcolumn != null)
            {
                SetConditions(ColumnDataType.GetStrongType(DGcolumn.DataType));
            }

            // Restores the stored AND/OR joiner; this runs even when no column was found.
            cmbOperator.SelectedItem = m_DBCriteriaItem.Operator;
        }

        private void SetConditions(Type type)
        {
            // The value operator list is rebuilt on every call, which clears the current selection
            // until the stored operator is reapplied below.
            cmbValueOperator.Items.Clear();
            cmbValueOperator.Items.AddRange(ValueOperator.ValueOperators());

            // string, int and DateTime share the text editor and bool gets the combo box. Other
            // types keep whatever editor is already in the panel. An editor of the right kind is
            // reused; otherwise the old one loses its Validating handler before the panel is
            // cleared.
            if (type == typeof(string) || type == typeof(int) || type == typeof(DateTime))
            {
                if (pnlValue.Controls.Count > 0)
                {
                    if (pnlValue.Controls[0] != txtValue)
                    {
                        pnlValue.Controls[0].Validating -= new CancelEventHandler(Value_Validating);
                        pnlValue.Controls.Clear();
                        CreateTextBox();
                    }
                }
                else
                    CreateTextBox();
               
            }
            else if (type == typeof(bool))
            {
                if (pnlValue.Controls.Count > 0)
                {
                    if (pnlValue.Controls[0] != cbValue)
                    {
                        pnlValue.Controls[0].Validating -= new CancelEventHandler(Value_Validating);
                        pnlValue.Controls.Clear();
                        CreateComboBox();
                    }
                }
                else
                    CreateComboBox();
            }
            // Reapplying the stored operator fires cmbValueOperator_SelectedIndexChanged, which
            // writes it back to the item.
            cmbValueOperator.SelectedItem = m_DBCriteriaItem.ValueOperator;
        }

        private void CreateTextBox()
        {
            // The drop-down offers RuntimeValueDropDown entries, and Instance hands it the current
            // data group.
            txtValue = new PortalBuilder.IDEControls.TextBoxDropDown();
            txtValue.DropDownControlType = typeof(RuntimeValueDropDown);
            txtValue.BackColor = Color.White;
            txtValue.Instance = m_DataGroup;
            
            
            txtValue.Size = pnlValue.Size;
            txtValue.TabIndex = 2;
            txtValue.Validating += new CancelEventHandler(Value_Validating);
            txtValue.Enter += new EventHandler(txtValue_Enter);
            pnlValue.Controls.Add(txtValue);
            // Set after the control is added to the panel, filling it with the stored value.
            txtValue.Text = m_DBCriteriaItem.Value;

        }
        
        private void CreateDateTimePicker()
        {

        }

        private void CreateComboBox()
        {
            // Sized to the panel like the text box; index 0 is selected first as a default before
            // the stored value is applied.
            cbValue = new ComboBox();
            cbValue.Size = pnlValue.Size;
            cbValue.TabIndex = 2;
            cbValue.Validating += new CancelEventHandler(Value_Validating);
            cbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            cbValue.Items.AddRange(new string[] { "true", "false" });
            cbValue.SelectedIndex = 0;
            pnlValue.Controls.Add(cbValue);
            cbValue.SelectedItem = m_DBCriteriaItem.Value;
        }

        /// <summary>
        /// When the stored value is null, the editors keep what they were created with. txtValue is
        /// checked first, so it takes precedence whenever it has been created.
        /// </summary>
        private void SetValue()
        {
            if (m_DBCriteriaItem.Value != null)
            {
                if (txtValue != null)
                    txtValue.Text = m_DBCriteriaItem.Value;
                else if (cbValue != null)                                    
                    cbValue.SelectedItem = m_DBCriteriaItem.Value.ToString(); 
            }
        }

        
        #endregion

        //#######################################
        #region Events Methods
        private void txtValue_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry lets a typed value replace the old one.
            txtValue.SelectAll();
        }

         
        #endregion

        //#######################################
        #region Properties
        public bool AddButtonEnabled
        {
            // Lets the host enable or disable adding rows, for example when a row limit is
            // reached.
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = value; }
        }

        public bool RemoveButtonEnabled
        {
            get { return btnRemove.Enabled; }
            set { btnRemove.Enabled = value; }
        }

        public DBCriteriaItem DBCriteriaItem
        {
            // Returns the same instance the row edits, so it reflects every change already written
            // back.
            get { return m_DBCriteriaItem; }
        }

        #endregion

        private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards the call made from the protected constructor, before the item has been
            // assigned.
            if (m_DBCriteriaItem == null) return;

            if (cmbOperator.SelectedItem != null)
                m_DBCriteriaItem.Operator = cmbOperator.SelectedItem.ToString();
            else
                m_DBCriteriaItem.Operator = string.Empty;

            if (this.Parent.Parent is ucDBCriteria)
            {
                ucDBCriteria uc = this.Parent.Parent as ucDBCriteria;

                if (uc != null) uc.SetCriteriaString();
            }
        }
    }

    /// <summary>
    /// Carries whether the host should add a row (true) or remove this one (false).
    /// </summary>
    public class AddRemoveCriteriaEventArgs : EventArgs
    {
        bool m_Add;

        public AddRemoveCriteriaEventArgs(bool Add)
        {
            m_Add = Add;
        }

        public bool Add
        {
            get { return m_Add; }
            set { m_Add = value; }
        }
    }
}
