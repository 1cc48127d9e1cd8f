namespace PortalBuilder.Model
{
    /// <summary>
    /// A control that only shows something and is bound to no data.
    /// </summary>
    public interface IStaticControl : IPortalControl
    {
    }
}
