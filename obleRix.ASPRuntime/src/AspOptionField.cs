/*
 * Edit control that shows a single-choice radio button list. Items come from markup, parsed into
 * ItemCollection and copied into the list in OnInit with each text translated through the portal
 * language. When IsBind is true, they come instead from rows of SourceDataGroup read in DataBind.
 * GetBindValue selects the item matching the bound value and reports the selection, and
 * SetRowCellValue writes the selected value back to RowItem. Most members read m_RadioButtonList,
 * so OnInit must run first.
 */
namespace PortalBuilder.ASP
{
    using PortalBuilder.Base;
    using PortalBuilder.DatabaseProvider;
    using PortalBuilder.Model;
    using PortalBuilder.PortalServices;
    using PortalBuilder.Proxy;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Bare child elements of the tag are parsed into ItemCollection through its setter.
    /// </summary>
    [ParseChildren(true, "ItemCollection")]
    public class AspOptionField : AspEditControl, IOptionField
    {
        /// <summary>
        /// Created once in OnInit and null before then.
        /// </summary>
        protected RadioButtonList m_RadioButtonList = null;
        protected ListItemCollection m_ItemCollection = null;

        public AspOptionField() { }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            if (m_RadioButtonList == null)
            {
                m_RadioButtonList = new RadioButtonList();

                // Markup items are moved into the radio list once, with each Text replaced by its
                // translated string.
                if ( m_ItemCollection != null)
                {
                    foreach (ListItem item in m_ItemCollection)
                    {
                        item.Text = oXPortalProxy.Proxy.Language.GetString(item.Text);
                        m_RadioButtonList.Items.Add(item);
                    }
                }
                Controls.Add(m_RadioButtonList);
            }
            // Binding here puts the bound items in the list before postback data is applied to it.
            if (IsBind) DataBind();
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // Styles are applied only when OnInit has already built the list.
            if (m_RadioButtonList != null)
            {
                ApplyStyleToChildControl(m_RadioButtonList);
                ApplyBorderStyleToChildControl(m_RadioButtonList);
            }
        }



        public override void DataBind()
        {
            base.DataBind();


            if (IsBind)
            {
                // Clearing also removes the markup items, so a bound field shows only database
                // rows.
                m_RadioButtonList.Items.Clear();
                #region
                string tmpDataGroup = SourceDataGroup;
                string tmpTextColumn = SourceTextColumn;
                string tmpValueColumn = SourceValueColumn;

                // Returns early, leaving the list empty, only when both the text and value columns
                // are empty.
                if (string.IsNullOrEmpty(tmpTextColumn) &&
                    string.IsNullOrEmpty(tmpValueColumn)) return;

                DBCriteria filter = null;
                IPortalModelManagerService mms = (IPortalModelManagerService)
                    oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));

                ServiceReturn<IBaseModel> optionModel = mms.GetModel(this.UMID);

                // The filter comes from the stored model found by this control's UMID, not from
                // the SourceDataFilter property. It is cloned before SetRuntimeValues fills it in,
                // and with no model or no filter the query runs with a null filter.
                if (optionModel.Sucess && optionModel.Object is IOptionField)
                {
                    IOptionField option = optionModel.Object as IOptionField;
                    if (option.SourceDataFilter != null)
                        filter = option.SourceDataFilter.Clone() as DBCriteria;
                    ASPHelper.SetRuntimeValues(filter);
                }

                IDBDataModelProvider dbm = (IDBDataModelProvider)
                    oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));

                DBProviderReturn<SafeDataReader> dpr = dbm.ExecuteReader(tmpDataGroup, filter);
                // If the query fails, the list stays empty and no error is raised.
                if (dpr.Sucess)
                {
                    SafeDataReader sdr = dpr.Object;
                    try
                    {
                    while (sdr.Read())
                    {
                        // Each row becomes one item, with both values converted by ToString, so a
                        // numeric key 7 gives the Value "7".
                        string ValueText = sdr.GetValue(tmpValueColumn).ToString();
                        string TextText = (sdr.GetValue(tmpTextColumn)).ToString();

                        ListItem tmpItem = new ListItem();
                        tmpItem.Text = TextText;
                        tmpItem.Value = ValueText;
                        m_RadioButtonList.Items.Add(tmpItem);
                    }
                    }
                    finally
                    {
                    sdr.Close();
                    sdr.Dispose();
                    sdr = null;
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Selects the first item whose Value equals the bound value's string form, so a bound 5
        /// selects the item with Value "5". The result comes from SelectedItem, so with no match
        /// and nothing already selected, the first item ends up selected and its value is returned.
        /// With no items the result is an empty string.
        /// </summary>
        protected override object GetBindValue()
        {
            object value = base.GetBindValue();
            if (value != null)
            {
                string stringValue = value.ToString();
                foreach (ListItem item in m_RadioButtonList.Items)
                {
                    if (item.Value == stringValue) 
                    { 
                        m_RadioButtonList.ClearSelection();
                        item.Selected = true; 
                        break; 
                    }
                }
            }
            if (SelectedItem == null) return string.Empty;
            return SelectedItem.Value;
        }


        public override void SetRowCellValue()
        {
            base.SetRowCellValue();
            // Reading SelectedItem may select the first item as a side effect.
            RowItem.Value = SelectedItem != null ? SelectedItem.Value : string.Empty;
        }


        /// <summary>
        /// Reading returns the stored markup collection before OnInit and the live radio list items
        /// after it. Writing only stores a collection that OnInit copies in once, so setting it
        /// after OnInit does not change the list.
        /// </summary>
        public ListItemCollection ItemCollection
        {
            get
            {
                if (m_RadioButtonList == null)
                {
                    if (m_ItemCollection == null)
                        m_ItemCollection = new ListItemCollection();
                    return m_ItemCollection;
                }
                return m_RadioButtonList.Items;
            }
            set
            {
                m_ItemCollection = value;
            }
        }

        /// <summary>
        /// When nothing is selected and the list has items, the getter selects the first item, so a
        /// non-empty list always reports a selection. The setter ignores its value.
        /// </summary>
        public ListItem SelectedItem
        {
            get
            {
                if (m_RadioButtonList.SelectedItem == null && m_RadioButtonList.Items.Count > 0)
                    m_RadioButtonList.Items[0].Selected = true;

                return m_RadioButtonList.SelectedItem;
            }
            set
            {
            }
        }

        public string SourceDataGroup
        {
            get 
            { 
                return ViewState["SourceDataGroup"] != null ? (string)ViewState["SourceDataGroup"] : string.Empty; 
            }
            set 
            { 
                // This setter and the SourceDataColumn setter trim surrounding whitespace, while
                // SourceValueColumn and SourceTextColumn are stored as given.
                ViewState["SourceDataGroup"] = value.Trim(); 
            }
        }

        public string SourceDataColumn
        {
            get 
            { 
                return ViewState["SourceDataColumn"] != null ? (string)ViewState["SourceDataColumn"] : string.Empty; 
            }
            set 
            { 
                ViewState["SourceDataColumn"] = value.Trim(); 
            }
        }


        public bool IsBind
        {
            get 
            { 
                // Defaults to false, so items come only from markup unless IsBind is set.
                return ViewState["IsBind"] != null ? (bool)ViewState["IsBind"] : false; 
            }
            set 
            { 
                ViewState["IsBind"] = value; 
            }
        }

        #region IOptionField Members
        public string SourceValueColumn
        {
            get
            {
                return ViewState["SourceValueColumn"] != null ? (string)ViewState["SourceValueColumn"] : string.Empty;
            }
            set
            {
                ViewState["SourceValueColumn"] = value;
            }
        }
        public string SourceTextColumn
        {
            get
            {
                return ViewState["SourceTextColumn"] != null ? (string)ViewState["SourceTextColumn"] : string.Empty;
            }
            set
            {
                ViewState["SourceTextColumn"] = value;
            }
        }
        public DBCriteria SourceDataFilter
        {
            get
            {
                return ViewState["SourceDataFilter"] != null ? (DBCriteria)ViewState["SourceDataFilter"] : null;
            }
            set
            {
                ViewState["SourceDataFilter"] = value;
            }
        }


        #endregion

        #region IEditControl Members


        /// <summary>
        /// Reads the radio list's own SelectedItem, without the first-item default that the
        /// SelectedItem property applies; before OnInit or with nothing selected, the text set here.
        /// </summary>
        public override string Text
        {
            get
            {
                return m_RadioButtonList != null && m_RadioButtonList.SelectedItem != null ? m_RadioButtonList.SelectedItem.Text : base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion
    }
}
