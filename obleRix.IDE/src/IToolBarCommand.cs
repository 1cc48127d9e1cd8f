/*
 * Toolbar command contract: settable Name, Image, ToolTip and IsEnabled alongside a
 * PropertyChanged event, and Run to execute the command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace PortalBuilder.IDE
{
    public interface IToolBarCommand 
    {
        event EventHandler PropertyChanged;
        string Name { get; set; }
        Image Image { get; set; }
        bool IsEnabled { get; set; }
        string ToolTip { get; set; }
        void Run();
    }
}
