/*
 * Toolbar command that groups a read-only array of child toolbar commands.
 */
namespace PortalBuilder.IDE
{
    public interface IToolbarMenu : IToolBarCommand
    {
        IToolBarCommand[] ToolBarCommands { get; }
    }
}
