namespace PortalBuilder.Model
{
    /// <summary>
    /// An edit field whose choices can come from another data group.
    /// </summary>
    public interface IBindEditFiled : IDataBindControl, ISourceBind
    {
    }
}
