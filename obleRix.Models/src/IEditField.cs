namespace PortalBuilder.Model
{
    /// <summary>
    /// A single-line field that edits the value of its bound column.
    /// </summary>
    public interface IEditField : IEditControl
    {
    }
}
