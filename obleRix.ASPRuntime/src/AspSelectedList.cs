/*
 * List-box edit control whose entries come from nested markup items or, when IsBind is set, from
 * one column of a data group read through the data model provider. Its selected value is written
 * to the row item. OnInit creates the ListBox, copies any markup items into it and then rebinds,
 * so bound data replaces the markup items. The compiler writes the aspmodel tag with the source
 * and binding attributes, and for unbound models only, nested asp:ListItem elements. The builder
 * maps CSelectedList models to that compiler.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.ASP
{
        /// <summary>
        /// Inner content is parsed as properties with ItemCollection as the default, so nested
        /// ListItem elements are added to the collection that the ItemCollection getter returns.
        /// </summary>
        [ParseChildren(true, "ItemCollection")]
        public class AspSelectedList : AspEditControl, ISelectedList
        {
            protected ListBox m_ListBox = null;
            protected ListItemCollection m_ItemCollection = null;

            public AspSelectedList()
                : base()
            {
            }

            #region Overrides

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                if (m_ListBox == null)
                {
                    m_ListBox = new ListBox();
                    // Items parsed from markup before the ListBox existed are moved into it here.
                    if (m_ItemCollection != null)
                    {
                        foreach (ListItem it in m_ItemCollection)
                        {
                            m_ListBox.Items.Add(it);
                        }
                    }
                    this.Controls.Add(m_ListBox);
                }

                // Binding runs after the markup items were copied, and DataBind clears them first,
                // so a bound list shows only data rows.
                if (IsBind)
                    DataBind();
            }

            protected override void CreateChildControls()
            {
                base.CreateChildControls();

                if (m_ListBox != null)
                    ApplyStyleToChildControl(m_ListBox);
            }

            #endregion

            #region ISLTextBox Members

            public ListItemCollection ItemCollection
            {
                get
                {
                    // Before OnInit has created the ListBox, the getter returns the stored markup
                    // collection; afterwards it returns the live ListBox items.
                    if (m_ListBox == null)
                    {
                        if (m_ItemCollection == null)
                            m_ItemCollection = new ListItemCollection();
                        return m_ItemCollection;
                    }
                    return m_ListBox.Items;
                }
                set
                {
                    m_ItemCollection = value;
                }
            }

            public override void DataBind()
            {
                base.DataBind();
                if (IsBind)
                {
                    m_ListBox.Items.Clear();

                    String sourceDataGroup = SourceDataGroup;
                    String DataText = SourceDataColumn;
                    IDBDataModelProvider provider = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
                    // The whole data group is read with a new DBCriteria to which no items are
                    // added; when the read fails, the list is left empty.
                    DBProviderReturn<SafeDataReader> reader = provider.ExecuteReader(sourceDataGroup, new DBCriteria());
                    if (reader.Sucess)
                    {
                        SafeDataReader dataReader = reader.Object;
                        try
                        {
                            while (dataReader.Read())
                            {
                                // Each row adds an item from SourceDataColumn; a ListItem built
                                // from text alone uses that text as its value too, so the selected
                                // value equals the column text.
                                ListItem li = new ListItem(dataReader.GetValue(DataText).ToString());
                                m_ListBox.Items.Add(li);
                            }
                        }
                        finally
                        {
                            // The reader is closed and disposed even when an exception occurs
                            // inside the loop.
                            dataReader.Close();
                            dataReader.Dispose();
                            dataReader = null;
                        }
                    }
                }
            }



            /// <summary>
            /// With nothing to select, the bound value is an empty string.
            /// </summary>
            protected override object GetBindValue()
            {
                if (SelectedItem == null)
                    return string.Empty;
                return SelectedItem.Value;
            }
            public override void SetRowCellValue()
            {
                base.SetRowCellValue();
                // SelectedItem is null when the list has no items; an empty string is stored then.
                RowItem.Value = SelectedItem != null ? SelectedItem.Value : string.Empty;

            }
            public ListItem SelectedItem
            {
                get
                {
                    // Reading SelectedItem selects the first item when none is selected, so any
                    // non-empty list reports a selection; with items A and B and none selected, A
                    // becomes selected and is returned. An empty list gives null.
                    if (m_ListBox.SelectedItem == null && m_ListBox.Items.Count>0)
                        m_ListBox.Items[0].Selected = true;
                    return m_ListBox.SelectedItem;
                }
                set
                {
                }
            }

            #endregion
            
            public String SourceDataGroup
            {
                get
                {
                    return this.ViewState["SourceDataGroup"] != null ? (String)this.ViewState["SourceDataGroup"] : String.Empty;

                }
                set
                {
                    // Names are stored trimmed, so " Orders " is kept as "Orders"; the other
                    // source column setters do the same.
                    this.ViewState["SourceDataGroup"] = value.Trim();

                }
            }

            public String SourceDataColumn
            {
                get
                {
                    return this.ViewState["SourceDataColumn"] != null ? (String)this.ViewState["SourceDataColumn"] : String.Empty;

                }
                set
                {
                    this.ViewState["SourceDataColumn"] = value.Trim();
                }
            }

            /// <summary>
            /// Defaults to false, so a list with no IsBind setting shows only its markup items.
            /// </summary>
            public Boolean IsBind
            {
                get
                {
                    return this.ViewState["IsBind"] != null ? (Boolean)this.ViewState["IsBind"] : false;

                }
                set
                {
                    this.ViewState["IsBind"] = value;
                }
            }

		    public String SourceValueColumn
            {
                get
                {
                    return this.ViewState["SourceValueColumn"] != null ? (String)this.ViewState["SourceValueColumn"] : String.Empty;

                }
                set
                {
                    this.ViewState["SourceValueColumn"] = value.Trim();
                }
            }

		    public String SourceTextColumn
            {
                get
                {
                    return this.ViewState["SourceTextColumn"] != null ? (String)this.ViewState["SourceTextColumn"] : String.Empty;

                }
                set
                {
                    this.ViewState["SourceTextColumn"] = value.Trim();
                }
            }
	}


    public class SelectedListCompailer : EditControlCompailer
    {
      
        #region ASPXModelCompailer 成员
        public override string ASPXTag
        {
            get { return "aspmodel:AspSelectedList "; }
        }

        public override string ModelType
        {
            get { return "CSelectedList"; }
        }

       

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            CSelectedList mmsltb = m_IBaseModel as CSelectedList;
            writer.WriteAttribute("SourceDataGroup", mmsltb.SourceDataGroup );
            writer.WriteAttribute("SourceDataColumn", mmsltb.SourceDataColumn);
            // IsBind is written as bool.ToString() gives it, "True" or "False".
            writer.WriteAttribute("IsBind", mmsltb.IsBind.ToString());
        }

        public override void WriteEndTag(ASPXWriter writer)
        {
            // The start tag is closed here so the nested items can be written as content before
            // the end tag.
            writer.Write('>');
            writer.WriteLine();
            WriteItemCollection(writer );
            writer.WriteEndTag(ASPXTag);

        }
        protected void WriteItemCollection(ASPXWriter writer)
        {
            CSelectedList mmsltb = m_IBaseModel as CSelectedList;
            // Bound models write no nested items, since DataBind replaces the items at run time;
            // unbound models with no items write no ItemCollection element either.
            if (!mmsltb.IsBind)
            {
               if (mmsltb.ItemCollection.Count >0)
                {
                 writer.WriteBeginTag("ItemCollection");
                 writer.Write('>');
                writer.WriteLine();
                    // Each item becomes a line such as <asp:ListItem Value="1" >One</asp:ListItem>
                    // inside the ItemCollection element.
                    foreach (ListItem it in  mmsltb.ItemCollection )
                    {
                       // Value and Text are encoded, so quotes or angle brackets in them cannot
                       // break the markup.
                       String strItem =  String.Format("<asp:ListItem Value=\"{0}\" >{1}</asp:ListItem>", System.Web.HttpUtility.HtmlAttributeEncode(it.Value), System.Web.HttpUtility.HtmlEncode(it.Text));
                       writer.Write (strItem);
                       writer.WriteLine();
                    }

                 writer.WriteEndTag("ItemCollection");
                 writer.WriteLine();
                }
            }
        }
       #endregion
    }

    public class SelectedListCompailerBuilder :ASPXModelCompailerBuider
    {
        #region ASPXModelCompailerBuider 成员

        protected override string ModelType
        {
            get { return "CSelectedList"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new SelectedListCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }

        #endregion
    }
}
