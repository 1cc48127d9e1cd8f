/*
 * Editor for one model's properties: it supplies its control, icon, description and ModeType, and
 * holds the host that displays it.
 */
using System.Windows.Forms;
using System.Drawing;
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public interface IModelPropertyEditor
    {
        IBaseModel Model { get; set; }
        Control Control { get; }
        Image Icon { get; set; }
        string Description { get; set; }
        string ModeType { get; }
        IModelPropertyEditorHost EditorHost { get; set;}
    }
}
