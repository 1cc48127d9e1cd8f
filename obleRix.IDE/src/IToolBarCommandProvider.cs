/*
 * Pairs a read-only ToolBarID string with an array of IToolBarCommand items.
 */
namespace PortalBuilder.IDE
{
    public interface IToolBarCommandProvider

    {
        string ToolBarID { get; }
        IToolBarCommand[] ToolBarCommands { get; }
    }
}
