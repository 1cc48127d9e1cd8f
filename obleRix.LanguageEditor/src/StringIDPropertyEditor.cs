/*
 * Drop-down editor of a string ID property (a control's STR_ID): lists the portal's string IDs
 * and returns the one clicked; closing the list without a click keeps the old value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PortalBuilder.Editors
{
    public class StringIDPropertyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = provider == null ? null :
                provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService == null)
                return base.EditValue(context, provider, value);

            using (ListBox lstStringIDs = new ListBox())
            {
                lstStringIDs.BorderStyle = BorderStyle.None;
                lstStringIDs.Items.AddRange(StringIDTypeConverter.StringIDs().ToArray());
                lstStringIDs.SelectedItem = value;
                lstStringIDs.Click += delegate { editorService.CloseDropDown(); };
                editorService.DropDownControl(lstStringIDs);
                return lstStringIDs.SelectedItem == null ? value : lstStringIDs.SelectedItem;
            }
        }
    }
}
