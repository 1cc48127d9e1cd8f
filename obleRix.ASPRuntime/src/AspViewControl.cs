/*
 * Base class for display controls that show one value, taken either from a named runtime value or
 * from a column of the row currently selected in the session. It can optionally swap that value
 * for text looked up in another data group. GetBindValue works out the value, and OnLoad assigns
 * it to Value only on the first request. The lookup settings are kept in ViewState, so they
 * survive postbacks.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Proxy;
namespace PortalBuilder.ASP
{
    public abstract class AspViewControl : AspDataBindControl, IViewControl, ISourceBind
    {
        public AspViewControl()
            : base()
        {
        }

        ~AspViewControl()
        {
        }

        /// <summary>
        /// Reads the session entry named DataGroup plus ".Row", for example "Orders.Row"; it is
        /// null if the entry is missing or is not an IDGRow.
        /// </summary>
        public IDGRow SelectedRow
        {
            get 
            {
                IDGRow row = null;
                row = this.Page.Session[this.DataGroup + ".Row"] as IDGRow;
                return row; 
            }           
        }

        /// <summary>
        /// Expects a selected row in the session, because SelectedRow is used without a null check.
        /// </summary>
        public IDGRowItem RowItem
        {
            get 
            {
                return SelectedRow.Item(DataColumn);
            }      
        }

        /// <summary>
        /// The value comes first from the named runtime value, then from the row item, and
        /// otherwise is an empty string.
        /// </summary>
        protected override object GetBindValue()
        {
            object val = string.Empty;

            if (!string.IsNullOrEmpty(RuntimeValue))
            {
                val = oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(RuntimeValue);                
                val = oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(RuntimeValue);                
            }
            else if (SelectedRow != null && RowItem != null)
            {
                val = RowItem.Value;
            }
            
            // The lookup reads SourceDataGroup where SourceValueColumn equals the value, then
            // takes SourceTextColumn from the first row. With value 7, value column "ID" and text
            // column "Name", the Name of the first row with ID 7 is returned. If there are no rows
            // or the call fails, the raw value is kept.
            if(IsBind && val != null)
            {
                    //bind from other data source
                    IDBDataModelProvider reader = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
                    DBCriteria c = new DBCriteria();
                    DBCriteriaItem item = new DBCriteriaItem();
                    item.ColumnName = this.SourceValueColumn;
                    item.ValueOperator = "=";
                    item.Value = val.ToString();
                    c.DBCriteriaItemsCollection.Add(item);
                    DBProviderReturn<SafeDataReader> ret = reader.ExecuteReader(SourceDataGroup, c);
                    if (ret.Sucess)
                    {
                        try
                        {
                            // Only the first row is read; any other matching rows are ignored.
                            while (ret.Object.Read())
                            {
                                val = ret.Object.GetValue(SourceTextColumn);
                                break;
                            }
                        }
                        finally
                        {
                            ret.Object.Dispose();
                        }
                    }
            }
            return val;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EnsureChildControls();
            // Postbacks keep the value held by the base control instead of reading it again.
            if (!this.Page.IsPostBack)
            {
                this.Value = GetBindValue();                
            }
        }            

        /// <summary>
        /// These properties are kept in ViewState and return an empty string, or false, when they
        /// were never set.
        /// </summary>
        public string SourceDataGroup
        {
            get
            {
                return this.ViewState["SourceDataGroup"] != null ? (string)this.ViewState["SourceDataGroup"] : string.Empty;
            }
            set
            {
                this.ViewState["SourceDataGroup"] = value;
            }
        }

        public string SourceDataColumn
        {
            get
            {
                return this.ViewState["SourceDataColumn"] != null ? (string)this.ViewState["SourceDataColumn"] : string.Empty;
            }
            set
            {
                this.ViewState["SourceDataColumn"] = value;
            }
        }

        public bool IsBind
        {
            get
            {
                return this.ViewState["IsBind"] != null ? (bool)this.ViewState["IsBind"] : false;
            }
            set
            {
                this.ViewState["IsBind"] = value;
            }
        }

        public string SourceValueColumn
        {
            get
            {
                return this.ViewState["SourceValueColumn"] != null ? (string)this.ViewState["SourceValueColumn"] : string.Empty;
            }
            set
            {
                this.ViewState["SourceValueColumn"] = value;
            }
        }

        public string SourceTextColumn
        {
            get
            {
                return this.ViewState["SourceTextColumn"] != null ? (string)this.ViewState["SourceTextColumn"] : string.Empty;
            }
            set
            {
                this.ViewState["SourceTextColumn"] = value;
            }
        }
    }
}
