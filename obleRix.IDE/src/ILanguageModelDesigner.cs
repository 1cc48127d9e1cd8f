namespace PortalBuilder.IDE
{
    /// <summary>
    /// Marks the designer of the portal's language strings, so it can be found among the open windows.
    /// </summary>
    public interface ILanguageModelDesigner : IModelDesigner
    {
    }
}
