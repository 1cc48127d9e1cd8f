/*
 * An in-memory model of a database schema. CDatabase holds untyped ArrayLists of tables, keys,
 * table data, views, functions and procedures, and the smaller classes describe one entry each.
 * Every constructor sets its strings to empty and its lists to new ArrayLists, so members are null
 * only if a setter assigns null. The key lookups on CDatabase match entries by exact table name.
 * GetFK and GetIX also take the matches out of the shared lists, so each table's foreign and
 * unique keys can be claimed only once. SQLQuery fills CColumn, CPK, CFK and CIX from the server
 * catalog.
 */
using System;
using System.Collections;

namespace obleRix.SQLExternalDataGroupProvider
{
    /// <summary>
    /// One column as read by SQLQuery.GetTableColumns. Every value is kept as text except the two
    /// flags, and GetTableColumns leaves ADD_STR empty.
    /// </summary>
    public class CColumn
    {
        string m_COLUMN_NAME;
        public string COLUMN_NAME
        {
            get { return m_COLUMN_NAME; }
            set { m_COLUMN_NAME = value; }
        }

        /// <summary>
        /// The type name as reported by INFORMATION_SCHEMA.COLUMNS, such as nvarchar.
        /// GetTableColumns compares it with nchar and nvarchar to decide where LENGTH comes from.
        /// </summary>
        string m_DATA_TYPE;
        public string DATA_TYPE
        {
            get { return m_DATA_TYPE; }
            set { m_DATA_TYPE = value; }
        }

        /// <summary>
        /// Kept as text because GetTableColumns copies it with ToString from whichever catalog
        /// column it picks. It stays empty when the catalog length is null.
        /// </summary>
        string m_LENGTH;
        public string LENGTH
        {
            get { return m_LENGTH; }
            set { m_LENGTH = value; }
        }

        /// <summary>
        /// The default expression text as stored by the server, or empty when the column has none.
        /// </summary>
        string m_COLUMN_DEFAULT;
        public string COLUMN_DEFAULT
        {
            get { return m_COLUMN_DEFAULT; }
            set { m_COLUMN_DEFAULT = value; }
        }

        /// <summary>
        /// False both for a column reported as NO and for a missing value. Any other text counts as
        /// nullable.
        /// </summary>
        bool m_IS_NULLABLE;
        public bool IS_NULLABLE
        {
            get { return m_IS_NULLABLE; }
            set { m_IS_NULLABLE = value; }
        }

        /// <summary>
        /// GetTableColumns sets this to true when the catalog autoval value is non-null.
        /// </summary>
        bool m_IS_IDENTITY;
        public bool IS_IDENTITY
        {
            get { return m_IS_IDENTITY; }
            set { m_IS_IDENTITY = value; }
        }

        string m_ADDStr;
        public string ADD_STR
        {
            get
            {
                return m_ADDStr;
            }
            set
            {
                m_ADDStr = value;
            }
        }

        /// <summary>
        /// Starts with empty strings and false flags, so a column with missing catalog values still
        /// has no null text fields.
        /// </summary>
        public CColumn()
            : base()
        {
            m_COLUMN_NAME = string.Empty;
            m_DATA_TYPE = string.Empty;
            m_LENGTH = string.Empty;
            m_COLUMN_DEFAULT = string.Empty;
            m_IS_NULLABLE = false;
            m_IS_IDENTITY = false;
            m_ADDStr = string.Empty;
        }

    }

    /// <summary>
    /// Groups a table's name with its columns and its ADD and DROP text. ArrayList is untyped, so
    /// code that reads Columns must cast each element.
    /// </summary>
    public class CTable
    {
        string m_TABLE_NAME;
        public string TABLE_NAME
        {
            get { return m_TABLE_NAME; }
            set { m_TABLE_NAME = value; }
        }

        ArrayList m_Columns;
        public ArrayList Columns
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }

        string m_ADDStr;
        public string ADDStr
        {
            get
            {
                return m_ADDStr;
            }
            set
            {
                m_ADDStr = value;
            }
        }

        string m_DROPStr;
        public string DROPStr
        {
            get
            {
                return m_DROPStr;
            }
            set
            {
                m_DROPStr = value;
            }
        }

        public CTable()
            : base()
        {
            m_TABLE_NAME = string.Empty;
            // Created here so callers can Add without first checking for null.
            m_Columns = new ArrayList();
            m_ADDStr = string.Empty;
            m_DROPStr = string.Empty;
        }
    }

    /// <summary>
    /// The root of the model. Each list starts empty and is filled by the caller, and the Get
    /// methods below search the key lists by table name.
    /// </summary>
    public class CDatabase
    {
        string m_NAME;
        public string NAME
        {
            get { return m_NAME; }
            set { m_NAME = value; }
        }

        /// <summary>
        /// Kept as text, exactly as assigned; nothing in this class parses it.
        /// </summary>
        string m_Verzion;
        public string DATABASE_VERZION
        {
            get { return m_Verzion; }
            set { m_Verzion = value; }
        }

        ArrayList m_Tables;
        public ArrayList Tables
        {
            get
            {
                return m_Tables;
            }
            set
            {
                m_Tables = value;
            }
        }

        /// <summary>
        /// GetPK casts every element to CPK, so only CPK objects may be stored here.
        /// </summary>
        ArrayList m_PK_Keys;
        public ArrayList PK_KEYS
        {
            get
            {
                return m_PK_Keys;
            }
            set
            {
                m_PK_Keys = value;
            }
        }


        /// <summary>
        /// A shared pool that GetFK drains. GetFK casts every element to CFK, so no other type may
        /// be stored here.
        /// </summary>
        ArrayList m_FK_Keys;
        public ArrayList FK_KEYS
        {
            get
            {
                return m_FK_Keys;
            }
            set
            {
                m_FK_Keys = value;
            }
        }

        /// <summary>
        /// A shared pool that GetIX drains. Every element must be a CIX, because GetIX casts each
        /// one.
        /// </summary>
        ArrayList m_IX_Keys;
        public ArrayList IX_KEYS
        {
            get
            {
                return m_IX_Keys;
            }
            set
            {
                m_IX_Keys = value;
            }
        }

        /// <summary>
        /// Untyped, so nothing here limits what kind of object it holds.
        /// </summary>
        ArrayList m_TblData;
        public ArrayList TblData
        {
            get
            {
                return m_TblData;
            }
            set
            {
                m_TblData = value;
            }
        }

        ArrayList m_StoredProc;
        public ArrayList STORED_POC
        {
            get
            {
                return m_StoredProc;
            }
            set
            {
                m_StoredProc = value;
            }
        }

        ArrayList m_UserFunctions;
        public ArrayList USER_FUNC
        {
            get
            {
                return m_UserFunctions;
            }
            set
            {
                m_UserFunctions = value;
            }
        }

        ArrayList m_Views;
        public ArrayList VIEWS
        {
            get
            {
                return m_Views;
            }
            set
            {
                m_Views = value;
            }
        }

        public CDatabase()
        {
            m_NAME = string.Empty;
            m_Verzion = string.Empty;
            m_Tables = new ArrayList();
            m_PK_Keys = new ArrayList();
            m_FK_Keys = new ArrayList();
            m_IX_Keys = new ArrayList();
            m_TblData = new ArrayList();
            m_UserFunctions = new ArrayList();
            m_StoredProc = new ArrayList();
            m_Views = new ArrayList();
        }

        /// <summary>
        /// Returns the first CPK whose TABLE_NAME equals tableName under ordinal, case-sensitive
        /// comparison, or null when none matches. Unlike GetFK and GetIX it leaves the list
        /// unchanged, so repeated calls return the same key.
        /// </summary>
        public CPK GetPK(string tableName)
        {
            CPK tmpPK = null;
            foreach (CPK pk in m_PK_Keys)
            {
                if (pk.TABLE_NAME == tableName)
                {
                    tmpPK = pk;
                    break;
                }
            }
            return tmpPK;
        }

        /// <summary>
        /// Returns every CFK for tblName in list order and removes them from FK_KEYS, so a second
        /// call for the same table gets an empty list. For example, with A on t1, B on t2 and C on
        /// t1, GetFK("t1") returns A and C and leaves only B. When nothing matches it returns an
        /// empty list, not null.
        /// </summary>
        public ArrayList GetFK(string tblName)
        {
            ArrayList resultForeing = new ArrayList();
            foreach (CFK fk in m_FK_Keys)
            {
                if (fk.TABLE_NAME == tblName)
                {
                    resultForeing.Add(fk);
                }
            }

            // Removal runs over the collected copy because changing m_FK_Keys inside the first
            // foreach would make its enumerator throw InvalidOperationException.
            foreach (CFK fk in resultForeing)
            {
                //uklankamo keys namnenti za dodavanje vo tabelata
                m_FK_Keys.Remove(fk);
            }


            return resultForeing;
        }

        /// <summary>
        /// Follows the same pattern as GetFK for unique keys. It returns the matching CIX objects,
        /// or an empty list, and takes them out of IX_KEYS by iterating the copy.
        /// </summary>
        public ArrayList GetIX(string tblName)
        {
            ArrayList resultForeing = new ArrayList();
            foreach (CIX ix in m_IX_Keys)
            {
                if (ix.TABLE_NAME == tblName)
                {
                    resultForeing.Add(ix);
                }
            }
            foreach (CIX ix in resultForeing)
            {
                //uklankamo ix namnenti za dodavanje vo tabelata
                m_IX_Keys.Remove(ix);
            }

            return resultForeing;
        }


    }

    /// <summary>
    /// One primary key. GetTablePK puts every key column into Column_Names, and GetPK matches on
    /// TABLE_NAME.
    /// </summary>
    public class CPK
    {
        string m_PK_NAME;
        public string PK_NAME
        {
            get { return m_PK_NAME; }
            set { m_PK_NAME = value; }
        }

        string m_TABLE_NAME;
        public string TABLE_NAME
        {
            get { return m_TABLE_NAME; }
            set { m_TABLE_NAME = value; }
        }

        public ArrayList Column_Names
        {
            get { return m_Column_Names; }
            set { m_Column_Names = value; }
        }

        ArrayList m_Column_Names;

        public string ADDStr
        {
            get { return m_ADDStr; }
            set { m_ADDStr = value; }
        }

        string m_ADDStr;

        public string DROPStr
        {
            get { return m_DROPStr; }
            set { m_DROPStr = value; }
        }

        string m_DROPStr;

        public CPK()
        {
            m_PK_NAME = string.Empty;
            m_Column_Names = new ArrayList();
            m_ADDStr = string.Empty;
            m_DROPStr = string.Empty;
            m_TABLE_NAME = string.Empty;
        }
    }

    /// <summary>
    /// One foreign key entry. GetTableFK builds one CFK per catalog row, so Column_Names holds a
    /// single column and a multi-column key appears as several CFK objects that share FK_NAME.
    /// </summary>
    public class CFK
    {
        string m_FK_NAME;
        public string FK_NAME
        {
            get { return m_FK_NAME; }
            set { m_FK_NAME = value; }
        }

        string m_TABLE_NAME;
        public string TABLE_NAME
        {
            get { return m_TABLE_NAME; }
            set { m_TABLE_NAME = value; }
        }

        public ArrayList Column_Names
        {
            get { return m_Column_Names; }
            set { m_Column_Names = value; }
        }
        ArrayList m_Column_Names;

        public string ADDStr
        {
            get { return m_ADDStr; }
            set { m_ADDStr = value; }
        }

        string m_ADDStr;

        public string DROPStr
        {
            get { return m_DROPStr; }
            set { m_DROPStr = value; }
        }

        string m_DROPStr;

        public CFK()
        {
            m_FK_NAME = string.Empty;
            m_Column_Names = new ArrayList();
            m_ADDStr = string.Empty;
            m_DROPStr = string.Empty;
            m_TABLE_NAME = string.Empty;
        }
    }

    /// <summary>
    /// One unique key; GetTableIX gathers all its columns, in reader order, into Column_Names.
    /// </summary>
    public class CIX
    {
        /// <summary>
        /// GetTableIX looks up existing entries by this name to decide whether a catalog row starts
        /// a new CIX.
        /// </summary>
        string m_IX_NAME;
        public string IX_NAME
        {
            get { return m_IX_NAME; }
            set { m_IX_NAME = value; }
        }

        string m_TABLE_NAME;
        public string TABLE_NAME
        {
            get { return m_TABLE_NAME; }
            set { m_TABLE_NAME = value; }
        }

        public ArrayList Column_Names
        {
            get { return m_Column_Names; }
            set { m_Column_Names = value; }
        }

        ArrayList m_Column_Names;

        public string ADDStr
        {
            get { return m_ADDStr; }
            set { m_ADDStr = value; }
        }
        string m_ADDStr;

        public string DROPStr
        {
            get { return m_DROPStr; }
            set { m_DROPStr = value; }
        }
        string m_DROPStr;

        public CIX()
        {
            m_IX_NAME = string.Empty;
            m_Column_Names = new ArrayList();
            m_ADDStr = string.Empty;
            m_DROPStr = string.Empty;
            m_TABLE_NAME = string.Empty;
        }
    }

    /// <summary>
    /// Column values for one table, kept as a flat list of CROW pairs. Despite the property name,
    /// ROWS gets one entry per AddData call, not one per table row.
    /// </summary>
    public class CTblData
    {
        string m_TblName;
        public string TABLE_NAME
        {
            get { return m_TblName; }
            set { m_TblName = value; }
        }

        ArrayList m_CollumnValue;
        public ArrayList ROWS
        {
            get { return m_CollumnValue; }
            set { m_CollumnValue = value; }
        }

        /// <summary>
        /// Starts empty and is only stored and returned here.
        /// </summary>
        string m_UslovStr;
        public string UslovStr
        {
            get
            {
                return m_UslovStr;
            }
            set
            {
                m_UslovStr = value;
            }
        }

        /// <summary>
        /// Appends a new CROW that pairs columnName with lvalue. Duplicate column names are kept,
        /// and the value is stored as given, including null.
        /// </summary>
        public void AddData(string columnName, Object lvalue)
        {
            CROW lRow = new CROW(columnName, lvalue);
            m_CollumnValue.Add(lRow);
        }

        public CTblData()
        {
            m_TblName = string.Empty;
            m_CollumnValue = new ArrayList();
            m_UslovStr = string.Empty;
        }
    }

    /// <summary>
    /// One column name with its value. The parameterless constructor leaves an empty name and a
    /// null value.
    /// </summary>
    public class CROW
    {
        public string ColumnName = string.Empty;
        public object RowValue = null;

        public CROW() { }

        public CROW(string columnName, object rowVlue)
        {
            ColumnName = columnName;
            RowValue = rowVlue;
        }
    }


    /// <summary>
    /// The shared shape for views, user functions and stored procedures: a name plus its ADD and
    /// DROP text. The fields are protected so subclasses can set them directly, and the three
    /// subclasses add nothing but a constructor.
    /// </summary>
    public class CBaseSynObj
    {
        protected string m_Name;
        public string NAME
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        protected string m_ADDStr;
        public string ADDStr
        {
            get { return m_ADDStr; }
            set { m_ADDStr = value; }
        }

        protected string m_DROPStr;
        public string DROPStr
        {
            get { return m_DROPStr; }
            set { m_DROPStr = value; }
        }

        public CBaseSynObj()
        {
            m_Name = string.Empty;
            m_ADDStr = string.Empty;
            m_DROPStr = string.Empty;
        }
    }

    public class CView : CBaseSynObj
    {
        public CView() : base() { }

    }

    public class CUFunction : CBaseSynObj
    {
        public CUFunction() : base() { }
    }

    public class CSProcedure : CBaseSynObj
    {
        public CSProcedure() : base() { }
    }
}
