/*
 * Designer wrapper for a mandatory field validator. Its one added property, ControlID, reads and
 * writes the wrapped model's value and offers the control ID picker in the property grid.
 * Rendering, ErrorMessage and IsValid come from HTMLValidator.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using PortalBuilder.Model;

namespace PageDesigner
{
	public class HTMLMandatoryValidator: HTMLValidator, IMandatoryFileldValidator
	{
		public HTMLMandatoryValidator(IMandatoryFileldValidator validator): base (validator)
		{
			
		}
		
		#region IMandatoryFiledValidator Members

		[Editor("PortalBuilder.Editors.SelectControlIDEditor, obleRix.Editors", typeof(UITypeEditor))]
		public string ControlID
		{
			get { return (this.m_Control as IMandatoryFileldValidator).ControlID; }
			set { (this.m_Control as IMandatoryFileldValidator).ControlID = value; }
		}

		#endregion

	}	
	
}
