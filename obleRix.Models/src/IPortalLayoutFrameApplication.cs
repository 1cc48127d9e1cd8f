namespace PortalBuilder.Model
{
    /// <summary>
    /// The frame of a layout in which the portal's pages are shown.
    /// </summary>
    public interface IPortalLayoutFrameApplication : IPortalLayoutFrame
    {
    }
}
