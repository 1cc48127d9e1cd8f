namespace PortalBuilder.Model
{
    /// <summary>
    /// A validator placed on a page: the message it shows and whether the value it checks is valid.
    /// </summary>
    public interface IBaseValidator : IPortalControl, System.Web.UI.IValidator
    {
    }
}
