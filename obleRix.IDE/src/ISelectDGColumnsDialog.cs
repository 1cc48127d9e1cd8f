/*
 * Column picker dialog contract over an IDataGroup: AllowMultiSelect, a single DGColumn and a
 * read-only SelectedColumns list.
 */
using System.Collections.Generic;
using PortalBuilder.Model;
namespace PortalBuilder.IDE
{
    public interface ISelectDGColumnsDialog: IDialogContent
    {

        bool AllowMultiSelect { get; set; }
        IDGColumn DGColumn { get; set; }

        List<IDGColumn> SelectedColumns { get; }

        IDataGroup DataGroup { get; set; }
    }
}
