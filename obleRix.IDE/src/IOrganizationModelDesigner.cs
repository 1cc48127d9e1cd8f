namespace PortalBuilder.IDE
{
    /// <summary>
    /// Marks the designer of the portal's organisation, so it can be found among the open windows.
    /// </summary>
    public interface IOrganizationModelDesigner : IModelDesigner
    {
    }
}
