namespace PortalBuilder.Model
{
    /// <summary>
    /// A control whose value the user edits and that is written back to its bound column.
    /// </summary>
    public interface IEditControl : IDataBindControl
    {
    }
}
