/*
 * Validator that checks one control, named by ID, against another control's ID or a fixed value
 * under the named operator; all four settings are plain strings.
 */
namespace PortalBuilder.Model
{
    public interface ICompareValidator : IBaseValidator
    {
        string ControlID
        {
            get;
            set;
        }

        string CompareControlID
        {
            get;
            set;
        }

        string CompareValue
        {
            get;
            set;
        }

        string Operator
        {
            get;
            set;
        }
    }
}
