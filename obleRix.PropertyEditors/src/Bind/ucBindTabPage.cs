/*
 * Property tab that edits a model's runtime value, data-source binding, filter criteria and option
 * items, showing each panel only when the model implements the matching interface. The constructor
 * first copies the model's values into the controls and only then subscribes the event handlers.
 * From then on, each handler writes the control's new value straight back into the model through
 * the DataBindControl, SourceBind and DBCriteria accessors. Choosing a data group refills both
 * column lists, and the bind checkbox either stores the chosen column names or clears them.
 */
using System;
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.IDEControls;

namespace PortalBuilder.PropertyEditors.Bind
{
    public partial class ucBindTabPage : ucBasePropertyTab
    {
        /// <summary>
        /// Builds the controls only; no model is loaded and no handlers are attached.
        /// </summary>
        public ucBindTabPage()
        {
            InitializeComponent();
        }

        public ucBindTabPage(IBaseModel model, IModelDesigner designer)
            : base(model, designer)
        {
            this.InitializeComponent();

            // The dropdown for the runtime value opens a RuntimeValueDropDown.
            txtRunTimeValue.DropDownControlType = typeof(RuntimeValueDropDown);
            if (this.DataBindControl != null)
            {
                // Instance and PropertyName point the dropdown at the model's RuntimeValue
                // property.
                txtRunTimeValue.Text = this.DataBindControl.RuntimeValue;
                txtRunTimeValue.Instance = this.DataBindControl;
                txtRunTimeValue.PropertyName = "RuntimeValue";
            }

            //显示数据源绑定
            if (this.SourceBind != null)
            {
                pnlBind.Visible = true;
                chkIsBind.Checked = this.SourceBind.IsBind;
                // The column pickers are usable only while binding is switched on.
                pnlBind1.Enabled = this.SourceBind.IsBind;

                //显示当前项目下所有数据源
                foreach (IDataGroup dg in oXPortalManager.Manager.Portal.DataModel.DataGroups)
                {
                    // Data groups are added first and data view groups after them, all in one
                    // combo.
                    cmbSourceDataGroup.Items.Add(dg);
                }
                foreach (IDataViewGroup dg in oXPortalManager.Manager.Portal.DataModel.DataViewGroups)
                    cmbSourceDataGroup.Items.Add(dg);

                // Selects the first item whose Name equals the stored SourceDataGroup. If no item
                // matches, nothing is selected, SourceDG stays null and both column lists remain
                // empty.
                foreach (object item in cmbSourceDataGroup.Items)
                {
                    IDataGroup dg = (IDataGroup)item;
                    if (dg.Name == this.SourceBind.SourceDataGroup)
                    {
                        cmbSourceDataGroup.SelectedItem = dg;
                        break;
                    }
                }

                if (SourceDG != null)
                {
                    // Every column goes into both lists. Each list selects the column whose name
                    // matches the stored text or value column, so an unknown name leaves that list
                    // unselected.
                    foreach (IDGColumn dc in SourceDG.DGColumns)
                    {
                        cmbSourceTextColumn.Items.Add(dc);
                        cmbSourceValueColumn.Items.Add(dc);

                        if (dc.Name == this.SourceBind.SourceTextColumn) cmbSourceTextColumn.SelectedItem = dc;
                        if (dc.Name == this.SourceBind.SourceValueColumn) cmbSourceValueColumn.SelectedItem = dc;
                    }
                }
            }
            else pnlBind.Visible = false;

            //显示绑定数据过滤器
            if (this.DBCriteria != null)
            {
                pnlSelectCriteria.Visible = true;
                txtSelectCriteria.Text = this.DBCriteria.GetCriteriaString();
            }
            else pnlSelectCriteria.Visible = false;

            //显示选项集合
            if (m_Model is IOptionField || m_Model is ISelectedBox || m_Model is ISelectedList) pnlItems.Visible = true;
            else pnlItems.Visible = false;

            // Handlers are attached only after all the loading above. Attached earlier, the
            // SelectedItem and Checked assignments would fire them and write values back into the
            // model while it is still being read.
            txtRunTimeValue.TextChanged += new EventHandler(txtRunTimeValue_TextChanged);
            cmbSourceDataGroup.SelectedIndexChanged += new EventHandler(cmbSourceDataGroup_SelectedIndexChanged);
            cmbSourceTextColumn.SelectedIndexChanged += new EventHandler(cmbSourceTextColumn_SelectedIndexChanged);
            cmbSourceValueColumn.SelectedIndexChanged += new EventHandler(cmbSourceValueColumn_SelectedIndexChanged);
            chkIsBind.CheckedChanged += new EventHandler(chkIsBind_CheckedChanged);
            txtSelectCriteria.ShowDropDownControl += new ShowDropDownControlDelegate(txtSelectCriteria_ShowDropDownControl);
            txtItems.ShowDropDownControl += new ShowDropDownControlDelegate(txtItems_ShowDropDownControl);
        }

        /// <summary>
        /// Marks the dropdown request as handled, builds a PropertyEditor on the host for the
        /// model's ItemCollection property, and then shows the fixed text "(Items)".
        /// </summary>
        void txtItems_ShowDropDownControl(object sender, ShowDropDownControlArgs e)
        {
            e.Handled = true;

            PropertyEditor pe = new PropertyEditor(e.Host, this.m_Model, "ItemCollection");
            txtItems.Text = "(Items)";
        }

        /// <summary>
        /// Does nothing unless the model has criteria and a data group is selected, because the
        /// editor needs that group's columns.
        /// </summary>
        void txtSelectCriteria_ShowDropDownControl(object sender, ShowDropDownControlArgs e)
        {
            e.Handled = true;

            //使用数据绑定选中的数据表/视图的字段编辑筛选条件
            if (this.DBCriteria != null && this.SourceDG != null)
            {
                // The dialog edits a clone. On OK, a further clone of the edited copy replaces the
                // model's criteria; on any other result the model is left unchanged. The text is
                // refreshed in both cases.
                PortalBuilder.Base.DBCriteria dbCriteria = this.DBCriteria.Clone() as PortalBuilder.Base.DBCriteria;
                using (PortalBuilder.Editors.DGFilter.FrmDGCriteriaEditor dialog = new PortalBuilder.Editors.DGFilter.FrmDGCriteriaEditor(dbCriteria, this.SourceDG))
                {
                    IWorkspaceDialog workSpaceDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
                    if (e.Host.ShowDialog(workSpaceDialog as Form) == DialogResult.OK)
                    {
                        this.DBCriteria = dbCriteria.Clone() as PortalBuilder.Base.DBCriteria;
                    }
                }
                txtSelectCriteria.Text = this.DBCriteria.GetCriteriaString();
            }
        }

        /// <summary>
        /// Checking the box copies whichever columns are currently selected into SourceBind.
        /// Unchecking it clears both column names but keeps SourceDataGroup.
        /// </summary>
        void chkIsBind_CheckedChanged(object sender,EventArgs e)
        {
            if (chkIsBind.Checked)
            {
                pnlBind1.Enabled = true;
                if (this.SourceBind != null)
                {
                    this.SourceBind.IsBind = true;
                    if (this.SourceValueColumn != null) this.SourceBind.SourceValueColumn = this.SourceValueColumn.Name;
                    if (this.SourceTextColumn != null) this.SourceBind.SourceTextColumn = this.SourceTextColumn.Name;
                }
            }
            else
            {
                pnlBind1.Enabled = false;
                if (this.SourceBind != null)
                {
                    this.SourceBind.IsBind = false;
                    this.SourceBind.SourceValueColumn = string.Empty;
                    this.SourceBind.SourceTextColumn = string.Empty;
                }
            }
        }

        /// <summary>
        /// An empty selection is stored as an empty string, not null.
        /// </summary>
        void cmbSourceValueColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SourceBind != null)
            {
                if (this.SourceValueColumn != null) this.SourceBind.SourceValueColumn = this.SourceValueColumn.Name;
                else this.SourceBind.SourceValueColumn = string.Empty;
            }
        }

        void cmbSourceTextColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SourceBind != null)
            {
                if (this.SourceTextColumn != null) this.SourceBind.SourceTextColumn = this.SourceTextColumn.Name;
                else this.SourceBind.SourceTextColumn = string.Empty;
            }
        }

        #region 私有编辑对象与属性

        /// <summary>
        /// The getter looks at ISelectedBox before IOptionField. The setter uses two separate ifs,
        /// so a model implementing both interfaces gets the value in both places. Returns null for
        /// any other model, which hides the criteria panel.
        /// </summary>
        private PortalBuilder.Base.DBCriteria DBCriteria
        {
            get
            {
                if (this.m_Model is PortalBuilder.Model.ISelectedBox)
                    return (this.m_Model as PortalBuilder.Model.ISelectedBox).SourceDataFilter;
                else if (this.m_Model is PortalBuilder.Model.IOptionField)
                    return (this.m_Model as PortalBuilder.Model.IOptionField).SourceDataFilter;
                else return null;
            }
            set
            {
                if (this.m_Model is PortalBuilder.Model.ISelectedBox)
                    (this.m_Model as PortalBuilder.Model.ISelectedBox).SourceDataFilter = value;
                if (this.m_Model is PortalBuilder.Model.IOptionField)
                    (this.m_Model as PortalBuilder.Model.IOptionField).SourceDataFilter = value;
            }
        }

        /// <summary>
        /// Null when no group is selected or when the selected item is not an IDataGroup.
        /// </summary>
        private IDataGroup SourceDG
        {
            get
            {
                return cmbSourceDataGroup.SelectedItem as IDataGroup;
            }
        }

        private IDGColumn SourceTextColumn
        {
            get
            {
                return cmbSourceTextColumn.SelectedItem as IDGColumn;
            }
        }

        private IDGColumn SourceValueColumn
        {
            get
            {
                return cmbSourceValueColumn.SelectedItem as IDGColumn;
            }
        }
        #endregion

        /// <summary>
        /// Both column lists are cleared first, so columns from the previous group never remain.
        /// The new lists start with nothing selected, and SourceBind keeps its old column names
        /// until a column is picked.
        /// </summary>
        void cmbSourceDataGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbSourceTextColumn.Items.Clear();
            cmbSourceValueColumn.Items.Clear();
            if (this.SourceDG != null)
            {
                // Selecting a group stores its name. Clearing the selection resets the group and
                // both column names to empty strings.
                this.SourceBind.SourceDataGroup = this.SourceDG.Name;
                foreach (IDGColumn dc in this.SourceDG.DGColumns)
                {
                    cmbSourceTextColumn.Items.Add(dc);
                    cmbSourceValueColumn.Items.Add(dc);
                }
            }
            else if (this.SourceBind != null)
            {
                this.SourceBind.SourceDataGroup = string.Empty;
                this.SourceBind.SourceTextColumn = string.Empty;
                this.SourceBind.SourceValueColumn = string.Empty;
            }
        }

        /// <summary>
        /// Runs on every text change, so each keystroke is written to the model at once.
        /// </summary>
        void txtRunTimeValue_TextChanged(object sender, EventArgs e)
        {
            if (this.DataBindControl != null) this.DataBindControl.RuntimeValue = txtRunTimeValue.Text;
        }

        ~ucBindTabPage()
        {
        }

        /// <summary>
        /// Null when the model does not implement IDataBindControl; the runtime value box then
        /// stays unlinked.
        /// </summary>
        private IDataBindControl DataBindControl
        {
            get
            {
                return this.m_Model as IDataBindControl;
            }
        }

        /// <summary>
        /// Null when the model does not implement ISourceBind, which hides the whole bind panel.
        /// </summary>
        private ISourceBind SourceBind
        {
            get { return this.m_Model as ISourceBind; }
        }

        protected override void OnModelChanged()
        {
            base.OnModelChanged();
        }
    }
}
