/*
 * Builds WinForms menu items, separators and context menus from IMenuCommand objects.
 */
using System.Windows.Forms;

namespace PortalBuilder.Base
{
    public interface IMenuFactory
    {
        ToolStripMenuItem CreateMenuItem(IMenuCommand iMenuCommand);

        ContextMenuStrip CretateContexMenu();

        ToolStripMenuItem CreateSeparator();

    }
}
