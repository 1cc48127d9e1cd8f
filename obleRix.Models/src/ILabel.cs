namespace PortalBuilder.Model
{
    /// <summary>
    /// A text shown on a page.
    /// </summary>
    public interface ILabel : IStaticControl
    {
    }
}
