/*
 * Designer-side wrapper for a compare validator model. Each property reads or writes the
 * same-named value on m_Control, which is cast to ICompareValidator on every access. The Category
 * attributes group the properties under Validation in the property grid. ControlID and
 * CompareControlID also name a picker editor by type string for choosing a control ID.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Net.Mime;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PageDesigner
{
	public class HTMLCompareValidator: HTMLValidator, ICompareValidator
	{
		public HTMLCompareValidator(ICompareValidator validator): base (validator)
		{
			
		}
		
		#region ICompareValidator Members

		[Category("Validation")]
		[Editor("PortalBuilder.Editors.SelectControlIDEditor, obleRix.Editors", typeof(UITypeEditor))]
		public string ControlID
		{
			get { return (this.m_Control as ICompareValidator).ControlID; }
			set { (this.m_Control as ICompareValidator).ControlID = value; }
		}
		
		[Category("Validation")]
		[Editor("PortalBuilder.Editors.SelectControlIDEditor, obleRix.Editors", typeof(UITypeEditor))]
		public string CompareControlID
		{
			get { return (this.m_Control as ICompareValidator).CompareControlID; }
			set { (this.m_Control as ICompareValidator).CompareControlID = value; }
		}
		
		/// <summary>
		/// CompareValue and Operator declare no Editor, so the property grid edits them as plain
		/// strings.
		/// </summary>
		[Category("Validation")]
		public string CompareValue
		{
			get { return (this.m_Control as ICompareValidator).CompareValue; }
			set { (this.m_Control as ICompareValidator).CompareValue = value; }
		}
		
		[Category("Validation")]
		public string Operator
		{
			get { return (this.m_Control as ICompareValidator).Operator; }
			set { (this.m_Control as ICompareValidator).Operator = value; }
		}

		#endregion

	}	
	
}
