/*
 * Edit control holding a single string in TextValue.
 */
namespace PortalBuilder.Model
{
    public interface IEditText : IEditControl
    {
        string TextValue
        {
            get;
            set;
        }
    }
}
