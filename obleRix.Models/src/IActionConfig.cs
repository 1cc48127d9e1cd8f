namespace PortalBuilder.Model
{
    /// <summary>
    /// The settings of an action; implementations are written and read with the XmlSerializer.
    /// </summary>
    public interface IActionConfig
    {
    }
}
