namespace PortalBuilder.IDE
{
    /// <summary>
    /// Marks the designer of a portal layout, so it can be found among the open windows.
    /// </summary>
    public interface ILayoutModelDesigner : IModelDesigner, IPropertyGridObject
    {
    }
}
