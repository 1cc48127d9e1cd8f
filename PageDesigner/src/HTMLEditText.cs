/*
 * Designer view of an edit text model. GetHTMLString renders it as a textarea that fills an
 * absolutely positioned div. TextValue and DataColumn read through to the wrapped CEditText, and
 * setting TextValue calls OnRefresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Net.Mime;
using PortalBuilder.Model;
using PortalBuilder.Base;
using System.Web.UI.WebControls;

namespace PageDesigner
{
	public class HTMLEditText: HTMLDataBindControl, IEditText
	{
		
		public HTMLEditText(IEditText edText): base(edText)
		{
			
		}
		
		public override string GetHTMLString ()
		{
			string result = string.Empty;
			
			string textBoxStart = "<textarea ";
			string textBoxEnd = "</textarea>";
			string name = "name=\"" + this.ModelName + "\" ";
			string id = "id=\"" + this.UMID + "\" ";
			string value = "value=\"" + this.Text + "\" ";
			
			string textBoxStyle = "";
			textBoxStyle += "width: 100%;height: 100%;z-index: 1;";

			string textBox;
				
			// The textarea fills its container at 100% width and height and adds border, font and
			// colours with inherited positioning; the result is then passed through the style
			// format string.
			textBoxStyle = textBoxStyle + StyleBorder + StyleFont + StyleBackgroungColor + StyleForeColor + 
							 string.Format(this.StylePosition, "inherit");
			
			textBoxStyle = string.Format(style, textBoxStyle);

			// The text is HTML-encoded before it goes between the tags, so characters such as < or
			// & show as text rather than becoming markup.
			result = textBoxStart + name + textBoxStyle + ">" + System.Net.WebUtility.HtmlEncode(Text) + textBoxEnd;

			string divStyle = this.getDivStyle();

			// The outer div carries the size, place and font. contenteditable="false" keeps the
			// rendered box from being edited in place.
			result = "<div id=" + this.UMID + " " + divStyle + 
					" contenteditable=\"false\">" + result + "</div>";

			return result;
		}
		
		private string getDivStyle ()
		{
			string divStyle = "";
			
			divStyle = divStyle + StyleHeight + StyleWidth + StyleLeft + StyleFont + StyleTop + string.Format(this.StylePosition, "absolute");

			divStyle = string.Format(style, divStyle);
			
			return divStyle;
		}
		
		#region Control Properties
		private PortalBuilder.Model.CEditText EditText
		{
			get
			{
				return this.m_Control as PortalBuilder.Model.CEditText; 
			}
		}	
		
		public string TextValue
		{
			get { return this.EditText.TextValue; }
			set { 
				this.EditText.TextValue = value;
			    OnRefresh();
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

			
	}
}
