/*
 * Toolbar command with the same Commands and ActivCommand members as IToolbarDropDown.
 */
namespace PortalBuilder.IDE
{
    public interface IToolbarToggle : IToolBarCommand
        
    {
        IToolBarCommand[] Commands { get; }

        IToolBarCommand ActivCommand { get; set; }
    }
}
