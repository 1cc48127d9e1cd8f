/*
 * One row of a data group whose cells can be reached by column position, definition or name. IsNew
 * and IsModify flag added and changed rows. SetItemValue writes by column name, and iDataGroup
 * links back to the owning group read-only.
 */
namespace PortalBuilder.Model
{
    public interface IDGRow
    {
        bool IsNew
        {
            get;
            set;
        }

        bool IsModify
        {
            get;
            set;
        }
        IDGRowItem Item(int index);
        IDGRowItem Item(IDGColumn iDGColumn);
        IDGRowItem Item(string columnName);
        void SetItemValue(string columnName, object value);
        IDataGroup iDataGroup
        {
            get;
        }
    }
}
