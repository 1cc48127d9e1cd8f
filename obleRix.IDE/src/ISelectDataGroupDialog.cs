/*
 * Data group picker dialog contract: AllowMultiSelect, a single DataGroup, a read-only
 * SelectedDataGroups list and ShowDataGroupViews.
 */
using System.Collections.Generic;
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface ISelectDataGroupDialog : IDialogContent
    {
        bool AllowMultiSelect { get; set; }
        IDataGroup DataGroup { get; set; }

        List<IDataGroup> SelectedDataGroups { get; }

        bool ShowDataGroupViews { get; set; }
    }
}
