/*
 * Keeps a list of criteria items whose own Add ignores items with an empty ColumnName.
 */
using System.Collections.Generic;
using PortalBuilder.Base;

namespace PortalBuilder.Base
{
    public class DBCriteriaItemsCollection : List<DBCriteriaItem>
    {
        public DBCriteriaItemsCollection()
            : base()
        {

        }

        public void Add(DBCriteriaItem item)
        {
            // A null ColumnName is not equal to empty, so it is kept, while a null item throws
            // here.
            if (item.ColumnName == string.Empty)
                return;
            base.Add(item);
        }
    }
}
