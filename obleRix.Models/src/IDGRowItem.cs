/*
 * One cell of a row: its column, its value as an object, and a flag marking it modified.
 */
namespace PortalBuilder.Model
{
    public interface IDGRowItem
    {
        IDGColumn DGColumn
        {
            get;
            set;
        }

        bool IsModify
        {
            get;
            set;
        }

        object Value
        {
            get;
            set;
        }
    }
}
