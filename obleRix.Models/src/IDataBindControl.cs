/*
 * Control bound to one column of a data group, with both named by string; Value holds an object,
 * while RuntimeValue is a separate string.
 */
namespace PortalBuilder.Model
{
    public interface IDataBindControl: IPortalControl
    {
        string DataGroup
        {
            get;
            set;
        }

        string DataColumn
        {
            get;
            set;
        }

        object Value
        {
            get;
            set;
        }

        string RuntimeValue
        {
            get;
            set;
        }

    }
}
