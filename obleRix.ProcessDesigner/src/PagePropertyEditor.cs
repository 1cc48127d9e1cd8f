/*
 * Property-grid editor that opens a modal workspace page-selection dialog when the edited object
 * is a process node.
 */
#region

using System;
using PortalBuilder.Model;
using PortalBuilder.IDE;

#endregion

namespace PortalBuilder.ProcessDesigner
{
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Windows.Forms.Design;
	using PortalBuilder.IDE;
	
	public class PagePropertyEditor : UITypeEditor
	{
		
		public PagePropertyEditor()
		{
		}
		
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = null;
			if(provider !=null)
				edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			
			// Without the forms editor service no dialog can be shown, so null is returned instead
			// of the incoming value.
			if(edSvc == null)
					return null;
			
			if(context.Instance!=null && context.Instance is IProcessNode)
			{
				IProcessNode n = ((IProcessNode)(context.Instance));
				frmSelectPage frm = new frmSelectPage(n.Process, n);
				using(IWorkspaceDialog dlg = oXWorkSpace.WorkSpace.CreateDialog(frm))
				{
					dlg.ShowWorkspaceDialog();
				}
			}
			// The incoming value is returned as passed in, whether or not the dialog was shown.
			return value;
		}

		
	}
}
