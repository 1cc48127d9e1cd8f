/*
 * Renders a selected-list model as designer HTML, a multi-select list of the model's items inside
 * an absolutely positioned div, and exposes the model's list and binding settings as designer
 * properties. GetHTMLString builds the select's style and options, then wraps the select in a div
 * styled from the base class pieces and the shared style format string. Each property reads and
 * writes the model through SelectedList, and every setter in the ISelectedList region calls
 * OnRefresh after storing the value.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace PageDesigner
{
    public class HTMLSelectedList : HTMLDataBindControl, ISelectedList
    {
        public HTMLSelectedList(CSelectedList selectedList)
            : base(selectedList)
        {
        }

        #region ISelectedList Members

        public ListItemCollection ItemCollection
        {
            get
            {
                return SelectedList.ItemCollection;
            }
            set
            {
                SelectedList.ItemCollection = value;
                OnRefresh();
            }
        }

        public ListItem SelectedItem
        {
            get
            {
                return SelectedList.SelectedItem;
            }
            set
            {
                SelectedList.SelectedItem = value;
                OnRefresh();
            }
        }

        public string SourceDataGroup
        {
            get
            {
                return SelectedList.SourceDataGroup;
            }
            set
            {
                SelectedList.SourceDataGroup = value;
                OnRefresh();
            }
        }

        public string SourceDataColumn
        {
            get
            {
                return SelectedList.SourceDataColumn;
            }
            set
            {
                SelectedList.SourceDataColumn = value;
                OnRefresh();
            }
        }

        public bool IsBind
        {
            get
            {
                return SelectedList.IsBind;
            
            }
            set
            {
                SelectedList.IsBind = value;
                OnRefresh();
            }
        }

        public string SourceValueColumn
        {
            get
            {
                return SelectedList.SourceValueColumn;
            }
            set
            {
                SelectedList.SourceValueColumn = value;
                OnRefresh();
            }
        }

        public string SourceTextColumn
        {
            get
            {
                return SelectedList.SourceTextColumn;
            }
            set
            {
                SelectedList.SourceTextColumn = value;
                OnRefresh();
            }
        }

        #endregion

        public override string GetHTMLString()
        {
            string selectList = string.Empty;
            // size="1" together with multiple shows a single visible row while allowing several
            // selections.
            string selectBegin = "<select size=\"1\" multiple=\"MULTIPLE\" ";
            string selectEnd = "</select>";
            string name = "name=\"" + ModelName + "\" ";
            string id = "id=\"" + UMID + "\" ";
            string selectStyle = "";
            // The select fills its wrapper at z-index 0; StylePosition's placeholder gets
            // "inherit" here and "absolute" on the div.
            selectStyle = selectStyle + "width: 100%;height: 100%;z-index: 0;";

            selectStyle = selectStyle + this.StyleBorder +
                                        this.StyleFont +
                                        this.StyleBackgroungColor +
                                        this.StyleForeColor +
                                        string.Format(this.StylePosition, "inherit");

            selectStyle = string.Format(style, selectStyle);

            string items = string.Empty;
            // One option is written per item, in collection order, with value from ListItem.Value
            // and label from ListItem.Text; for example, Value "1" and Text "One" give <option
            // value="1">One</option>. An empty collection yields a select with no options.
            foreach (ListItem item in SelectedList.ItemCollection)
            {
                string itemTag = "<option value=\"" + item.Value + "\">"  + item.Text + "</option>";
                items += itemTag;
            }

            // The select's name attribute is ModelName; the element id UMID is on the wrapper div.
            selectList = selectBegin + name + selectStyle + ">" + items + selectEnd;

            string style2 = "";
            // The div gets size, offsets and absolute position, plus the same border, font and
            // colours as the select.
            style2 = style2 + this.StyleBackgroungColor +
                              this.StyleBorder +
                              this.StyleFont +
                              this.StyleForeColor +
                              this.StyleHeight +
                              this.StyleLeft +
                              this.StyleTop +
                              this.StyleWidth +
                              string.Format(this.StylePosition, "absolute");

            style2 = string.Format(style, style2);


            return "<div id=" + UMID + " " + style2 + " contenteditable=\"false\">" + selectList + "</div>";

        }


        CSelectedList SelectedList
        { 
            get
            {
                // Null when m_Control isn't a CSelectedList, in which case the properties and
                // GetHTMLString throw NullReferenceException.
                return m_Control as CSelectedList;
            }
        }

        /// <summary>
        /// Overridden only to attach the textual column editor; access passes straight to the base.
        /// </summary>
        [Editor("PortalBuilder.Editors.TextualDataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        public override string DataColumn
        {
            get
            {
                return base.DataColumn;
            }
            set
            {
                base.DataColumn = value;
            }
        }
    }
}
