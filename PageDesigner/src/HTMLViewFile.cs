/*
 * Designer view of a file display model. File passes through to the wrapped IViewFile and calls
 * OnRefresh on set. GetHTMLString draws a fixed grey placeholder box reading File and Icon inside
 * a centred, absolutely positioned div. The four binding properties inherited from the base are
 * overridden only to add Browsable(false), which hides them from the property grid while keeping
 * the base behaviour.
 */
using System.IO;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Mime;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using System.Web;
using PortalBuilder.Base;

namespace PageDesigner
{
	public class HTMLViewFile: HTMLViewControl, IViewFile, ISourceBind
	{
		
		public HTMLViewFile(IViewFile viewFile): base(viewFile)
		{
			
		}
		
		public IViewFile ViewFile
		{
			get
			{
				return this.m_Control as IViewFile;
			}
		}
		
		#region HTMLControl Members

		public override string GetHTMLString ()
		{
			string result = string.Empty;

			#region div postion
			
			string divStyle = "";
			
			divStyle = divStyle + StyleBackgroungColor + StyleBorder + StyleFont + StyleForeColor + StyleHeight + StyleLeft  +  StyleTop + StyleWidth + string.Format(this.StylePosition, "absolute");

			divStyle = string.Format(style, divStyle);
			#endregion
	
			// Only the outer div's id and style, and the font on the inner box, come from the
			// control. The chosen file does not change the markup.
			result = "<div align=\"center\" id=" + this.UMID + " " + divStyle + ">" + 
				"<div align=\"center\" style=\"border: #000000 thin solid;   background-color:#CCCCCC;"  
					+ StyleFont  + "\">File" + "<br />Icon" +  "</div></div>";

			
			return result;
		}

		#endregion

		
		#region IFile Members

		public FileInfo File
		{
			get { return this.ViewFile.File; }
			set
			{ 
				this.ViewFile.File = value;
				OnRefresh();
			}
		}

		#endregion
		
		[Browsable(false)]
		public override string SourceDataGroup
		{
			get
			{
				return base.SourceDataGroup;
			}
			set
			{
				base.SourceDataGroup = value;
			}
		}
		
		[Browsable(false)]
		public override string SourceTextColumn
		{
			get
			{
				return base.SourceTextColumn;
			}
			set
			{
				base.SourceTextColumn = value;
			}
		}
		
		[Browsable(false)]
		public override string SourceValueColumn
		{
			get
			{
				return base.SourceValueColumn;
			}
			set
			{
				base.SourceValueColumn = value;
			}
		}
		
		[Browsable(false)]
		public override bool IsBind
		{
			get
			{
				return base.IsBind;
			}
			set
			{
				base.IsBind = value;
			}
		}
	}
}
