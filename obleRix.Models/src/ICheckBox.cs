/*
 * Edit control whose value is a single checked or unchecked state.
 */
namespace PortalBuilder.Model
{
    public interface ICheckBox : IEditControl
    {
        bool Checked
        {
            get;
            set;
        }
    }
}
