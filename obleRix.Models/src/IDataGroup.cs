/*
 * Named, table-like model whose column definitions can be reached by position, by name or through
 * DGColumns, with a row collection, NewRow for creating rows, and the primary-key columns as an
 * array. IsExternal marks the group as external. Its typed Clone hides ICloneable's
 * object-returning Clone.
 */
namespace PortalBuilder.Model
{
    public interface IDataGroup : IBaseModel, IRequestPermissions2
    {
        string Name
        {
            get;
            set;
        }

        IDGColumn this[int index] { get; }

        IDGColumn this[string name] { get; }

        IDGColumnCollection DGColumns { get; }

        IDGRowCollection Rows
        {
            get;
        }


        IDGRow NewRow();

        void AddColumn(IDGColumn iDGColumn);

        bool IsExternal
        {
            get;
            set;
        }

        IDGColumn[] PKColumns { get; }

        IDataGroup Clone();
    }
}
