namespace PortalBuilder.IDE
{
    /// <summary>
    /// Marks the designer of the portal's security (roles and permissions), so it can be found among the open windows.
    /// </summary>
    public interface ISecurityModelDesigner : IModelDesigner
    {
    }
}
