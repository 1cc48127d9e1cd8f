/*
 * Schema entry for one column of a data group: name, data type, default value, length, the null,
 * key, read-only and unique flags, and a settable link back to the owning group. Type, default and
 * length are all strings, so any parsing falls to implementers. Clone returns a typed IDGColumn
 * and is not tied to ICloneable.
 */
namespace PortalBuilder.Model
{
    public interface IDGColumn
    {
        string Name
        {
            get;
            set;
        }

        string DataType
        {
            get;
            set;
        }

        string DefaultValue
        {
            get;
            set;
        }

        bool AllowDBNull
        {
            get;
            set;
        }

        string Length
        {
            get;
            set;
        }

        bool IsPrimaryKey
        {
            get;
            set;
        }

        bool IsForeignKey
        {
            get;
            set;
        }

        bool IsReadOnly
        {
            get;
            set;
        }

        bool IsUnique
        {
            get;
            set;
        }

        IDataGroup DataGroup
        {
            get;
            set;
        }

        IDGColumn Clone();
    }
}
