/*
 * Lets a property grid edit the actions of a node transition and show them as text.
 * ActionsPropertyEditor opens a modal workspace dialog on the transition being edited and hands
 * back the property value it was given. ActionsTypeConverter turns an action collection into a
 * single line of action names.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.ProcessDesigner
{
    public class ActionsPropertyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Returns null when the provider is null or offers no forms editor service. Otherwise it
        /// returns the incoming value, whether or not a dialog was shown.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            System.Windows.Forms.Design.IWindowsFormsEditorService svc = null;
            if (provider != null)
                svc = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (svc == null)
                return null;
            // The dialog opens only when the grid's selected object is a transition; for any other
            // instance nothing is shown. The dialog receives the transition's start and end nodes
            // along with the transition itself.
            if (context.Instance != null && context.Instance is INodeTransition)
            {
                INodeTransition w_NodeTransition = context.Instance as INodeTransition;
                frmAddTransition w_Dialog = new frmAddTransition(w_NodeTransition.StartNode, w_NodeTransition.EndNode, w_NodeTransition);
                IWorkspaceDialog w_WDialog = oXWorkSpace.WorkSpace.CreateDialog((IDialogContent)w_Dialog);
                w_WDialog.ShowWorkspaceDialog();
                w_WDialog.Dispose();
                w_WDialog = null;
            }
            return value;
        }
    }
    public class ActionsTypeConverter : TypeConverter
    {
        public ActionsTypeConverter()
        {
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value,
                                Type destinationType)
        {
            // Each action name is followed by "; ", so actions Save and Send give "Save; Send; "
            // and an empty collection gives an empty string. Any value that is not an action
            // collection goes to the base converter.
            if ((value != null) && (value is IActionCollection))
            {
                string w_items = string.Empty;
                foreach (IAction w_Action in (value as IActionCollection))
                {
                    w_items += w_Action.ActionName;
                    w_items += "; ";
                }
                return w_items;
            }
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
