/*
 * Opens FrmProcessEditor for a control's Process, Node and Transition. The dialog writes the
 * checked items straight onto the control, so the edited property is read back from it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using PortalBuilder.Editors.Process;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class ProcessEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (provider != null)
                editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService == null || !(context.Instance is IActionControl))
                return value;

            using (FrmProcessEditor frm = new FrmProcessEditor(context))
                editorService.ShowDialog(frm);
            return context.PropertyDescriptor.GetValue(context.Instance);
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
