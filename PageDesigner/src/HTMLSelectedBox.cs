/*
 * Renders a design-time preview of a list model as an HTML select element and exposes its item and
 * binding settings. HTMLSelectedBox wraps the CSelectedBox held by its base class and forwards
 * most properties to it. The setters for items, selection, source group, source column and IsBind
 * then call OnRefresh. GetHTMLString writes one option per item in ItemCollection and nests the
 * select in an absolutely positioned div keyed by UMID. HTMLSelectedBoxBuilder creates the control
 * from the first constructor value when that value is a CSelectedBox.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;

namespace PageDesigner
{
   public class HTMLSelectedBox
        : HTMLDataBindControl, ISelectedBox
    {


        #region construtor
        public HTMLSelectedBox(CSelectedBox selectedBox)
            : base(selectedBox)
        {

        }
        #endregion

        #region ISelected Properties

        /// <summary>
        /// GetHTMLString reads its options from this collection each time it renders.
        /// </summary>
        public ListItemCollection ItemCollection
        {

            get { return SelectedBox.ItemCollection; }
            set { SelectedBox.ItemCollection = value; OnRefresh(); }
        }

        public ListItem SelectedItem
        {

            get { return SelectedBox.SelectedItem; }
            set { SelectedBox.SelectedItem = value; OnRefresh(); }
        }
        #endregion

        #region BINDING
        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.DataGridPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public string SourceDataGroup
        {
            get
            {
                return SelectedBox.SourceDataGroup;
            }
            set
            {
                SelectedBox.SourceDataGroup = value;
                OnRefresh();
            }
        }    
        
        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public string SourceDataColumn
        {
            get
            {
                return SelectedBox.SourceDataColumn;
            }
            set
            {
                SelectedBox.SourceDataColumn = value;
                OnRefresh();
            }
        }

        /// <summary>
        /// Overridden only to attach a different property editor and the Binding category; the
        /// value itself is stored by the base class.
        /// </summary>
        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.TextualDataGridColumnPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public override string DataColumn
        {
            get { return base.DataColumn; }
            set { base.DataColumn = value; }
        }

        [System.ComponentModel.Category("Binding")]
        public Boolean IsBind
        {
            get
            {
                return SelectedBox.IsBind;
            }
            set
            {
                SelectedBox.IsBind = value;
                OnRefresh();
            }
        }

        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public string SourceValueColumn
        {
            // This setter and those of SourceTextColumn and SourceDataFilter store the value
            // without calling OnRefresh.
            get
            {
                return SelectedBox.SourceValueColumn;
            }
            set
            {
                SelectedBox.SourceValueColumn = value;
            }
        }

        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public string SourceTextColumn
        {
            get
            {
                return SelectedBox.SourceTextColumn;
            }
            set
            {
                SelectedBox.SourceTextColumn = value;
            }
        }

        [System.ComponentModel.Category("Binding")]
        [System.ComponentModel.Editor("PortalBuilder.Editors.DBCriteriaEditor, obleRix.Editors", typeof(System.Drawing.Design.UITypeEditor))]
        public DBCriteria SourceDataFilter
        {
            get
            {
                return SelectedBox.SourceDataFilter;
            }
            set
            {
                SelectedBox.SourceDataFilter = value;
            }
        }

        /// <summary>
        /// Typed view of m_Control, yielding null if the control is not a CSelectedBox; the
        /// properties above read and write through it.
        /// </summary>
        private CSelectedBox SelectedBox
        {
            get
            {
                return m_Control as CSelectedBox;
            }
        }
        #endregion

        #region HTMLControl Functions
        /// <summary>
        /// The select fills its div at 100% width and height and takes the control's border, font
        /// and colours, with "inherit" passed into the StylePosition format string.
        /// </summary>
        public override string GetHTMLString()
        {
            string htmlString = string.Empty;

            string selectStart = "<select ";
            string selectEnd = "</select>";
            string name = "name=\"" + this.ModelName + "\" ";
            string id = "id=\"" + this.UMID + "\" ";
            string selectStyle = "width: 100%;height: 100%;z-index: 0;"; 
            selectStyle += StyleBorder;
            selectStyle += StyleFont;
            selectStyle += StyleBackgroungColor;
            selectStyle += StyleForeColor;
            selectStyle += String.Format(StylePosition, "inherit");
            selectStyle = String.Format(style, selectStyle);

            string options = string.Empty;

            // Items are written in collection order, with Value in the value attribute and Text as
            // the option body; an empty collection gives a select with no options.
            foreach (ListItem item in SelectedBox.ItemCollection)
            {
                string opitonString = "<option value=\"" + item.Value + "\">" + item.Text + "</option>";
                options = options + opitonString;
            }

            // The select carries the name attribute and its style; the UMID appears only as the id
            // of the wrapping div.
            selectStart = selectStart + name + selectStyle + ">" + options;

            htmlString = selectStart + selectEnd;


            // The outer div holds the control's placement on the design surface and uses absolute
            // positioning.
            string divStyle = "";
            divStyle += StyleBackgroungColor;
            divStyle += StyleBorder;
            divStyle += StyleFont;
            divStyle += StyleForeColor;
            divStyle += StyleHeight;
            divStyle += StyleLeft;
            divStyle += StyleTop;
            divStyle +=StyleWidth;
            divStyle += String.Format(StylePosition, "absolute");

            divStyle = String.Format(style, divStyle);

            htmlString = "<div id=" + this.UMID + " "
                + divStyle + " contenteditable=\"false\">" 
                + htmlString + "</div>";

            return htmlString;

        }

        #endregion
    }

    public class HTMLSelectedBoxBuilder : HTMLControlBuilder
    {
        protected override string ModelType
        {
            get
            {
                return "CSelectedBox";
            }
        }

        /// <summary>
        /// Only the first value is used. A null or empty array throws InvalidOperationException,
        /// and a first value that is null or not a CSelectedBox throws InvalidCastException.
        /// </summary>
        protected override HTMLControl Build(object[] constructorValues)
        {
            if (constructorValues != null && constructorValues.Length > 0)
            {
                CSelectedBox selectBox = constructorValues[0] as CSelectedBox;
                if (selectBox != null)
                {
                    return new HTMLSelectedBox(selectBox);
                }
                else
                    throw new InvalidCastException();
            }
            else
                throw new InvalidOperationException();
        }
    }
}
