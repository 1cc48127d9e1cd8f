/*
 * Designer view of an image upload model. Image reads and writes the file on the wrapped
 * CImageUpload and calls OnRefresh after each set. GetHTMLString draws a fixed preview: a one-row
 * table with a file input and an Upload submit button inside an absolutely positioned div. The
 * inner markup does not change with the chosen image or the model name; only the outer div's id
 * and style come from the control.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Net.Mime;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using System.Web;
using PortalBuilder.Base;

namespace PageDesigner
{
	public class HTMLImageUpload: HTMLDataBindControl, IImageUpload
	{
		
		public HTMLImageUpload(CImageUpload imageUpload): base(imageUpload)
		{
			
		}

		
		#region IImageUpload Members

		public FileInfo Image
		{
			get { return this.ImageUpload.Image; }
			set
			{ 
				this.ImageUpload.Image = value;
				
				OnRefresh();
			}
		}
		#endregion
		
		#region HTMLControl Members

		public override string GetHTMLString ()
		{
			string result = string.Empty;
			
			string css = "style = \"width: 100%;height: 100%;left: 0px;top: 0px;z-index: 0; position=inherit;\"";
			
			string imageUploadTabelStart = "<table " + css + ">";
			string uploadRowStart = "<td style=\"width: 250px; height: 25px;\" colspan=\"2\">";
			string fuControlStart = "<input type=\"file\" name=\"imageUploadModelNameFU\" style=\"width:180px;\" />";
			
			string uploadBUrowStart = "<tr>";
			string textBoxStart = "<td style=\"width: 145px;\">";
			string textBoxControl = "<input name=\"imageUploadModelNameTB\" type=\"text\" style=\"width:145px;\" />";
			string buttonStart = "<input type=\"submit\" name=\"imageUploadModelNameBU\" value=\"Upload\" style=\"width:75px;\" />";
			string endTag = "</td>";
			string uploadRowEnd = "</tr>";
			string imageUploadTabelEnd = "</table>";

			// The preview row is built as table, tr, a two-column td holding the file input, then
			// a td holding the button, followed by the closing td, tr and table tags.
			result = result + imageUploadTabelStart + uploadBUrowStart  + uploadRowStart + fuControlStart;
			result += endTag;
			result = result + "<td>"  + buttonStart;
			result = result + endTag + uploadRowEnd+ imageUploadTabelEnd;

			
			string divStyle = "";
			
			// The outer div takes background, border, font, colour, size and place from the
			// control, with absolute positioning, and is then passed through the style format
			// string.
			divStyle = divStyle + StyleBackgroungColor + StyleBorder + StyleFont + StyleForeColor + StyleHeight + StyleLeft  +  StyleTop + StyleWidth + string.Format(this.StylePosition, "absolute");

			divStyle = string.Format(style, divStyle);
			
			
			result = "<div id=" + this.UMID + " " + divStyle + ">" + result + "</div>";
			
			return result;
		}

		#endregion

		
	
	#region CDataBindControl Members

		private CImageUpload ImageUpload
		{
			get
			{
				return this.m_Control as CImageUpload; 
			}
		}


		#endregion

		


	}
}
