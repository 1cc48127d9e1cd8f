/*
 * Toolbar command holding an array of Commands and a settable ActivCommand.
 */
namespace PortalBuilder.IDE
{
    public interface IToolbarDropDown : IToolBarCommand
    {
        
        IToolBarCommand[] Commands { get; }

        IToolBarCommand ActivCommand { get; set; }
    }
}
