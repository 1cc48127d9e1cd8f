/*
 * Toolbar command that exposes a Windows Forms Control to host.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDE
{
    public interface IToolbarControl:IToolBarCommand
    {
        Control Control { get; }
    }
}
