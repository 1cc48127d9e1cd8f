/*
 * Drop-down of the names of the portal's data groups.
 */
using System.Collections.Generic;
using System.ComponentModel;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    public class DataGridPropertyNameEditor : NameDropDownEditor
    {
        protected override IEnumerable<string> GetNames(ITypeDescriptorContext context)
        {
            // Names come in the order of the data model's DataGroups; being yielded lazily, they
            // are read only when NameDropDownEditor enumerates them.
            foreach (IDataGroup dGroup in oXPortalManager.Manager.Portal.DataModel.DataGroups)
                yield return dGroup.Name;
        }
    }
}
