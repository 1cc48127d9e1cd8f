/*
 * Base designer view for validators. The wrapped model is reached through the Validator property,
 * and ErrorMessage and IsValid pass straight through to it. GetHTMLString shows the validator as
 * an absolutely positioned label carrying the control's id, model name and text. Validate has an
 * empty body here.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PageDesigner
{
	public class HTMLValidator : HTMLControl, IBaseValidator
	{
		
		public HTMLValidator(IBaseValidator validator): base(validator)
		{
			
		}
		
		protected IBaseValidator Validator
		{
			get { return this.m_Control as IBaseValidator; }
		}
		
		
		public override string GetHTMLString ()
		{
			string result = string.Empty;
			

			string labelStart = "<label ";
			string labelEnd = "</label>";
			string name = "name=\"" + this.ModelName + "\" ";
			string id = "id=\"" + this.UMID + "\" ";
			string value = this.Text;
			
			string labelStyle = "";
			
			// The label takes background, border, font, colour, size and place from the control,
			// with absolute positioning, before the style format string wraps them.
			labelStyle = labelStyle + StyleBackgroungColor + StyleBorder + StyleFont + StyleForeColor 
				         + StyleHeight + StyleLeft  +  StyleTop + StyleWidth + string.Format(this.StylePosition, "absolute");

			labelStyle = string.Format(style, labelStyle);

			result = labelStart + id + name + labelStyle + ">" + value  + labelEnd;
	
			return result;
		}
		
		#region IBaseValidator

		public string ErrorMessage
		{
			get { return this.Validator.ErrorMessage; }
			set { this.Validator.ErrorMessage = value; }
		}

		public bool IsValid
		{
			get { return this.Validator.IsValid; }
			set { this.Validator.IsValid = value; }
		}
		
		public void Validate()
		{
			
		}
		#endregion
		

		
	}
}
