namespace PortalBuilder.Model
{
    /// <summary>
    /// A horizontal line drawn on a page.
    /// </summary>
    public interface ILine : IStaticControl
    {
    }
}
