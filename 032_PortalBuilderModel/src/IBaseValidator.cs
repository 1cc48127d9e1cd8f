namespace PortalBuilder.Model
{
    /// <summary>
    /// A validator placed on a page: the message it shows and whether the value it checks is valid.
    /// </summary>
    public interface IBaseValidator : IPortalControl
    {
        string ErrorMessage { get; set; }
        bool IsValid { get; set; }
        void Validate();
    }
}
