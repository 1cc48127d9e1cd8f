/*
 * Describes one column of a data group as a serializable model and links it back to its group. The
 * type and length are kept as text. The defaults give a nullable String column of length 50 with
 * no key flags, and the link to the group is left out of serialization.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A column of a data group: its name, type, length, default value and key flags.
    /// </summary>
    [Serializable]
    public class DGColumn : IDGColumn
    {
        protected string m_Name = string.Empty;
        protected string m_DataType = ColumnDataType.String;
        protected string m_DefaultValue = string.Empty;
        protected bool m_AllowDBNull = true;
        /// <summary>
        /// The length is text, not a number, and nothing here parses it.
        /// </summary>
        protected string m_Length = "50";
        protected bool m_IsPrimaryKey = false;
        protected bool m_IsForeignKey = false;
        protected bool m_IsReadOnly = false;
        protected bool m_IsUnique = false;

        public DGColumn()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        public string DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        public bool AllowDBNull
        {
            get { return m_AllowDBNull; }
            set { m_AllowDBNull = value; }
        }

        public string Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public bool IsPrimaryKey
        {
            get { return m_IsPrimaryKey; }
            set { m_IsPrimaryKey = value; }
        }

        public bool IsForeignKey
        {
            get { return m_IsForeignKey; }
            set { m_IsForeignKey = value; }
        }

        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set { m_IsReadOnly = value; }
        }

        public bool IsUnique
        {
            get { return m_IsUnique; }
            set { m_IsUnique = value; }
        }

        /// <summary>
        /// Because it is not serialized, it is null after deserialization until it is set again.
        /// </summary>
        [NonSerialized]
        protected IDataGroup m_DataGroup = null;

        /// <summary>
        /// Runs the empty constructor first, so every other field keeps its default.
        /// </summary>
        public DGColumn(string name, string dataType)
            : this()
        {
            m_Name = name;
            m_DataType = dataType;
        }

        /// <summary>
        /// The data group the column belongs to.
        /// </summary>
        public IDataGroup DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        /// <summary>
        /// Makes a shallow copy, so the copy shares the DataGroup reference; DGColumnCollection.Add
        /// with an owner repoints it.
        /// </summary>
        public IDGColumn Clone()
        {
            return (IDGColumn)MemberwiseClone();
        }

        /// <summary>
        /// Returns the name, so a column shows as its name in lists and string joins.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
    }
}
