using System.Data;
using PortalBuilder.Base;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBReaderProvider
    /// </summary>
    public interface IDBReaderProvider
    {
        /// <summary>
        /// Izvrsava zadatu komandu optimizovano za SELECT operaciju
        /// </summary>
        /// <param name="commandText">sadrzaj</param>
        DBProviderReturn<SafeDataReader> Execude(string commandText);
        
        /// <summary>
        /// Izvrsava zadatu komandu optimizovano za SELECT operaciju
        /// </summary>
        /// <param name="commandText">sadrzaj</param>
        DBProviderReturn<DataTable> GetDataAdapter(string commandText);
    }
}
