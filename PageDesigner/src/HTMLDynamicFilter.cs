/*
 * Renders a dynamic filter model as a static HTML preview: an absolutely positioned div holding a
 * table with one placeholder filter row (three selects, a text box, add and remove icons) and a
 * toolbar row of search, add and clear icons. The wrapped DynamicFilter is kept in a field, and
 * DataGroupName and DataGridViewID read and write straight through to it, so edits land on the
 * model object itself.
 */
using System;
using System.ComponentModel;
namespace PageDesigner
{
	/// <summary>
	/// Summary description for HTMLDynamicFilter.
	/// </summary>
	public class HTMLDynamicFilter:HTMLControl,PortalBuilder.Model.IDynamicFilter
	{
		private PortalBuilder.Model.DynamicFilter m_Filter;

		/// <summary>
		/// The same reference is passed to the base constructor and kept in m_Filter for the
		/// filter-specific properties.
		/// </summary>
		public HTMLDynamicFilter(PortalBuilder.Model.DynamicFilter dgFilter):base(dgFilter)
		{
			m_Filter=dgFilter;
		}
		~HTMLDynamicFilter()
		{
		
		}

		protected  PortalBuilder.Model.DynamicFilter DGFilter
		{

			get
			{
				return m_Filter;
			}
		}

		private string AddImageURI
		{
			get
			{
					// Rebuilt on every read from the application base directory, so icons resolve
					// from an Images\PageDesigner folder beside the running program.
					return "file://"+AppDomain.CurrentDomain.BaseDirectory+"Images\\PageDesigner\\add.png";
			}
		}
		private string RemoveImageURI
		{
			get
			{
					return "file://"+AppDomain.CurrentDomain.BaseDirectory+"Images\\PageDesigner\\Remove.png";
			}
		}
		private string SearchImageURI
		{
			get
			{
					return "file://"+AppDomain.CurrentDomain.BaseDirectory+"Images\\PageDesigner\\Search.ico";
			}
		}
		private string ClearImageURI
		{
			get
			{
					return "file://"+AppDomain.CurrentDomain.BaseDirectory+"Images\\PageDesigner\\Clear.png";
			}
		}

		public override string GetHTMLString()
		{
			string htmlString=string.Empty;
			string tagBeg="<div ";
			string tagEnd="</div>";
			string name="name=\"" +ModelName+"\" ";
			string  id="id=\"" + UMID +"\" ";
			string text=Text;
			

			string prettystyle="";
			prettystyle+=
				StyleBackgroungColor+
				StyleBorder+
				StyleFont+
				StyleForeColor+
				StyleHeight+
				StyleLeft+
				StyleTop+
				StyleWidth+
				String.Format(StylePosition,"absolute");

			// The joined style fragments are substituted into the inherited style format string to
			// form the attribute placed in the opening div tag.
			prettystyle=String.Format(style,prettystyle);


			// Each select holds a single placeholder option, and the toolbar cell spans all six
			// cells of the first row.
			text=	"<table border=\"0\"> "+
					"<tr> "+
					"<td><select><option value=\"         \"> Operator </option></select></td> "+
					"<td><select><option value=\"         \"> Column Name  </option></select></td> "+
					"<td><select><option value=\"         \">  ColumnOperator  </option></select></td> " +
					"<td><input/></td><td><img src=\""+ AddImageURI +"\"/></td><td><img src=\""+ RemoveImageURI +"\"/></td> "+
					"</tr> "+
					"<tr> "+
					"<td colspan=\"6\"><img src=\""+ SearchImageURI +"\"/><img src=\""+ AddImageURI +"\"/><img src=\""+ ClearImageURI +"\"/></td> "+
					"</tr> "+
					"</table>";

			htmlString=tagBeg+id+name+prettystyle+">"+text+tagEnd;
 
			return htmlString;
		}
		/// <summary>
		/// Hidden from the designer property grid, while DataGridViewID stays visible.
		/// </summary>
		[Browsable(false)]
		public string DataGroupName
		{
			get
			{
				return DGFilter.DataGroupName;
			}
			set
			{
				DGFilter.DataGroupName=value;
			}
		}
		public string DataGridViewID
		{
			get
			{
				return DGFilter.DataGridViewID;
			}
			set
			{
				DGFilter.DataGridViewID=value;
			}
		}
	}
}
