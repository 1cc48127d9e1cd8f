/*
 * Lets the property grid edit an image element's path through a modal dialog. The grid first asks
 * GetEditStyle for the style, then calls EditValue, which shows the dialog through the grid's
 * editor service and writes the chosen path straight onto the edited object.
 */
using System.ComponentModel;
using System.Drawing.Design;
using PageDesigner;
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace PageDesigner
{
    public class ImagePathPropertyEditor : UITypeEditor
    {
        IWindowsFormsEditorService editorService = null;
        ListBox listBox = null;
        private ITypeDescriptorContext mContex = null;
        public ImagePathPropertyEditor()
        { }
        ~ImagePathPropertyEditor()
        {
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mContex = context;
            if (provider != null)
                editorService = provider.GetService(typeof(IWindowsFormsEditorService))
                    as IWindowsFormsEditorService;

            // If there is no provider or no editor service, no dialog is shown and the value
            // passes through unchanged.
            if (editorService != null)
            {
                using (FrmImageEditor fi = new FrmImageEditor())
                if (editorService.ShowDialog(fi) == System.Windows.Forms.DialogResult.OK)
                {
                    string imagePath = fi.ImagePath;
                    (mContex.Instance as HTMLImage).ImagePath = imagePath;
                }
            }
            // The base implementation returns the incoming value, so the new path reaches the
            // element only through the direct assignment above.
            return base.EditValue(context, provider, value);
        }
    }
}
