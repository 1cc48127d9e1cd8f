/*
 * Drop-down list of names for a string property: the first pick closes the list and becomes the
 * value; closing the list without a pick keeps the old value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PortalBuilder.Editors
{
    public abstract class NameDropDownEditor : UITypeEditor
    {
        /// <summary>
        /// Names to list, in order; EditValue enumerates them once, after its null checks, so an
        /// implementation can count on a context and an Instance.
        /// </summary>
        protected abstract IEnumerable<string> GetNames(ITypeDescriptorContext context);

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (provider != null)
                editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // Without an editor service, or with no context or instance to take names from, the
            // value comes back unchanged and no list opens.
            if (editorService == null || context == null || context.Instance == null)
                return value;

            using (ListBox listBox = new ListBox())
            {
                foreach (string name in GetNames(context))
                    listBox.Items.Add(name);
                // Closing on the first selection change makes a single click the pick;
                // DropDownControl blocks until the list closes, so SelectedItem is read only
                // afterwards.
                listBox.SelectedIndexChanged += delegate { editorService.CloseDropDown(); };
                editorService.DropDownControl(listBox);
                // SelectedItem stays null when the list closes without a pick, so the old value
                // passes through.
                if (listBox.SelectedItem != null) value = listBox.SelectedItem.ToString();
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
