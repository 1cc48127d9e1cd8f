namespace PortalBuilder.Model
{
    /// <summary>
    /// The frame of a layout in which the user picks the portal language.
    /// </summary>
    public interface IPortalLayoutFrameLanguage : IPortalLayoutFrame
    {
    }
}
