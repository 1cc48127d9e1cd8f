/*
 * Validator naming by ID the single control it checks.
 */
namespace PortalBuilder.Model
{
    public interface IMandatoryFileldValidator : IBaseValidator
    {
        string ControlID
        {
            get;
            set;
        }
    }
}
