/*
 * Designer view of a radio option field model. Its properties pass through to the wrapped
 * COptionField. Setting ItemCollection, SelectedItem, IsBind or SourceDataGroup calls OnRefresh,
 * while the source column and filter setters do not. GetHTMLString renders one labelled radio
 * input per item; all share the model name so they form one group, and they are stacked 20 pixels
 * apart inside an absolutely positioned div. The binding properties name editors by type string
 * for picking data groups, columns and criteria.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Net.Mime;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PageDesigner
{
	public class HTMLOptionField: HTMLDataBindControl, IOptionField
	{
		
		
		public HTMLOptionField(COptionField optionField): base(optionField)
		{
			
		}
		
		public ListItemCollection ItemCollection
		{
			get
			{
				return this.OptionField.ItemCollection;
			}
			set
			{
				this.OptionField.ItemCollection = value;
				
				OnRefresh();
			}
		}
		
		public ListItem SelectedItem
		{
			get
			{
				return this.OptionField.SelectedItem;
			}
			set
			{
				this.OptionField.SelectedItem = value;
				
				OnRefresh();
			}
		}
		
		public override string GetHTMLString ()
		{
			string result = string.Empty;			
			// The vertical offset starts at the model's Y and grows by 20 per item. For example,
			// with Y of 10 and three items the labels get top values of 10, 30 and 50 px.
			int dy = this.OptionField.Y;			
			
			// An empty item collection leaves the result empty, so only the outer div is returned.
			foreach(ListItem item in this.OptionField.ItemCollection)
			{
				
				string css = "style = \"width: 100%;height: 100%;left: 0px;top: 0px;z-index: 0;\"";
				
				string radio = string.Empty;
				
				radio = radio + "style = \"width: 100%;height: 100%;left: 0px;top: " + dy + "px;z-index: 0;position: inherit;\"";
				
				string radioTags = string.Empty;
				
				radioTags += "position = inherit;" + css;
				
				// The input sits inside its label, so clicking the item text selects that radio.
				// Its value attribute is the item's Value, and the item's Text follows the input.
				string RadioStart = "<label " + radio + "><input type=\"radio\" name=\"" + this.OptionField.ModelName + "\" " + radioTags + " value=";
				string RadioEnd = "</label><br />";

				string  text = string.Empty;
				
				text = text + "\"" + item.Value + "\" />" + item.Text;
				
				result = result + RadioStart + text + RadioEnd;
				
				text = string.Empty;
				
				
				
				dy += 20;
					
			}

			
			string tmp = "";

			// The outer div takes background, border, font, colour, size and place from the
			// control, with absolute positioning, and is then passed through the style format
			// string.
			tmp = tmp + StyleBackgroungColor + StyleBorder + StyleFont + StyleForeColor + StyleHeight + StyleLeft  +  StyleTop + StyleWidth + string.Format(this.StylePosition, "absolute");

			string styleString = string.Format(style, tmp);
						
			return "<div " + styleString + " id=" + this.UMID + ">" + result + "</div>";
		}
		
		
		#region Control Properites	
		
		private PortalBuilder.Model.COptionField OptionField
		{
			get
			{
				return this.m_Control as PortalBuilder.Model.COptionField; 
			}
		}			
		
		/// <summary>
		/// DataColumn is overridden only to attach the column-name editor; get and set defer to the
		/// base.
		/// </summary>
		[Editor("PortalBuilder.Editors.TextualDataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
		public override String DataColumn
		{
			get { return base.DataColumn; }
			set { base.DataColumn = value; }
		}
		#endregion
		
		#region ISourceBind		
		
		[Category("Binding")]
		public bool IsBind
		{
			get {return this.OptionField.IsBind;}
			set 
			{ 
				this.OptionField.IsBind = value;
				
				OnRefresh();
			}
		}
		
		[Category("Binding")]
		[Editor("PortalBuilder.Editors.DataGridPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
		public string SourceDataGroup
		{
			get {return this.OptionField.SourceDataGroup;}
			set { this.OptionField.SourceDataGroup = value;
				
				OnRefresh();
			}
		}
		
		[Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
		[Category("Binding")]
		public string SourceValueColumn
		{
			// Unlike IsBind and SourceDataGroup, the source column and filter setters store the
			// value without calling OnRefresh.
			get {return this.OptionField.SourceValueColumn;}
			set { this.OptionField.SourceValueColumn = value;}
		}
		
		[Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
		[Category("Binding")]
		public string SourceTextColumn
		{
			get {return this.OptionField.SourceTextColumn;}
			set { this.OptionField.SourceTextColumn = value;}
		}
		
		[Editor("PortalBuilder.Editors.DBCriteriaEditor, obleRix.Editors", typeof(UITypeEditor))]
		[Category("Binding")]
		public DBCriteria SourceDataFilter
		{
			get {return this.OptionField.SourceDataFilter;}
			set { this.OptionField.SourceDataFilter = value;}
		}
		#endregion
	}
}
