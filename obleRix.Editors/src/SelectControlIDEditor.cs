/*
 * Drop-down of the model names of the other controls in the active page designer, for the
 * control a validator checks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class SelectControlIDEditor : NameDropDownEditor
    {
        protected override IEnumerable<string> GetNames(ITypeDescriptorContext context)
        {
            IWorkspaceWindow window = oXWorkSpace.WorkSpace.ActivWindow;
            IPropertyGridObject designer = window == null ? null : window.WindowContent as IPropertyGridObject;
            if (designer != null)
                foreach (object control in designer.GetObjects())
                    if (control != context.Instance && control is IPortalControl && !(control is IPortalPage))
                        yield return (control as IPortalControl).ModelName;
        }
    }
}
