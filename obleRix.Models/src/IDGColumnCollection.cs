/*
 * Set of column definitions indexed by position or name; Contains takes a column name rather than
 * a column object, and FindPrimaryKey and FindForeignKeys each return a whole collection, so a key
 * made of several columns fits.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public interface IDGColumnCollection : IEnumerable<IDGColumn>
    {
        IDGColumn this[int index]
        {
            get;
        }

        IDGColumn this[string name]
        {
            get;
        }

        int Count
        {
            get;
        }

        void Add(IDGColumn iDGColumn);
        void Remove(IDGColumn iDGColumn);
        void RemoveAt(int index);
        void Clear();
        bool Contains(string column);
        IDGColumnCollection FindForeignKeys();
        IDGColumnCollection FindPrimaryKey();

    }
}
