/*
 * Toolbar command that adds a settable Checked state.
 */
namespace PortalBuilder.IDE
{
    public interface IToolbarCheckBox : IToolBarCommand
    {
        bool Checked { get; set; }
    }
}
