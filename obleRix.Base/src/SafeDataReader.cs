/*
 * Wraps an IDataReader so typed reads by column index turn NULL into a default instead of
 * throwing; being a MarshalByRefObject, it can be handed across a remoting boundary by reference.
 */
using System;
using System.Data;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Reads the rows a database provider returns; a NULL field reads as the type's empty value
    /// ("" , 0, false, DateTime.MinValue) instead of failing.
    /// </summary>
    public class SafeDataReader : MarshalByRefObject, IDisposable
    {
        private IDataReader m_Reader;

        public SafeDataReader(IDataReader reader)
        {
            m_Reader = reader;
        }

        /// <summary>
        /// Must return true before any getter is used for the current row.
        /// </summary>
        public bool Read()
        {
            return m_Reader.Read();
        }

        public string GetString(int i)
        {
            return m_Reader.IsDBNull(i) ? string.Empty : Convert.ToString(m_Reader.GetValue(i));
        }

        public int GetInt32(int i)
        {
            // A non-NULL value goes through Convert, which rounds, so a stored 3.7 reads as 4.
            return m_Reader.IsDBNull(i) ? 0 : Convert.ToInt32(m_Reader.GetValue(i));
        }

        public bool GetBoolean(int i)
        {
            return m_Reader.IsDBNull(i) ? false : Convert.ToBoolean(m_Reader.GetValue(i));
        }

        public DateTime GetDateTime(int i)
        {
            return m_Reader.IsDBNull(i) ? DateTime.MinValue : Convert.ToDateTime(m_Reader.GetValue(i));
        }

        public object GetValue(string column)
        {
            // Unlike the typed getters, this one does no NULL check.
            return m_Reader[column];
        }

        public void Close()
        {
            m_Reader.Close();
        }

        public void Dispose()
        {
            m_Reader.Dispose();
        }
    }
}
