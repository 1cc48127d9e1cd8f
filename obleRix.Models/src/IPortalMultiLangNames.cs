namespace PortalBuilder.Model
{
    /// <summary>
    /// A model whose shown name is a language string, found by its ID.
    /// </summary>
    public interface IPortalMultiLangNames
    {
        string STR_ID { get; set; }
    }
}
