namespace PortalBuilder.Model
{
    /// <summary>
    /// A button that starts a transition of a process.
    /// </summary>
    public interface IButton : IActionControl
    {
    }
}
