/*
 * Drop-down of the names of the portal's pages, for a link's target.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class PagePropertyEditor : NameDropDownEditor
    {
        protected override IEnumerable<string> GetNames(ITypeDescriptorContext context)
        {
            foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                yield return page.PageName;
        }
    }
}
