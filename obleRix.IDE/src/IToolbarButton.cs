namespace PortalBuilder.IDE
{
    /// <summary>
    /// A plain toolbar button that runs its command when pressed.
    /// </summary>
    public interface IToolbarButton : IToolBarCommand
    {
    }
}
