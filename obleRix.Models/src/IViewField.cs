namespace PortalBuilder.Model
{
    /// <summary>
    /// A field that shows the value of its bound column.
    /// </summary>
    public interface IViewField : IViewControl
    {
    }
}
