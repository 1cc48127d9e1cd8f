using System;
using System.Data;

namespace PortalBuilder.Base.BaseServices.Memento
{
    /// <summary>
    /// The memento store: one table of states, each a binary blob under its identifier.
    /// </summary>
    [Serializable]
    public class DSMemento : DataSet
    {
        public DSMemento()
        {
            DataSetName = "DSMemento";
            DataTable mementos = Tables.Add("Mementos");
            DataColumn identifier = mementos.Columns.Add("Identifier", typeof(string));
            mementos.Columns.Add("State", typeof(byte[]));
            mementos.PrimaryKey = new DataColumn[] { identifier };
        }
    }
}
