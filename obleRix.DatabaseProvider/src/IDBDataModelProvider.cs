using System.Collections.Generic;
using System.Data;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseProvider
{
    /// <summary>
    /// IDBDataModelProvider
    /// </summary>
    public interface IDBDataModelProvider
    {
        #region sxema baze podataka
        /// <summary>
        /// Kreira bazu podataka na osnovu IPortalDataModel-a
        /// </summary>
        /// <param name="iDatabaseSchema">iDatabaseSchema</param>
        DBProviderReturn<bool> Create(IPortalDataModel iDatabaseSchema);
        #endregion sxema baze podataka

        /// <summary>
        /// Kreira tabelu u bazi podataka na osnovu IDataGroup-a
        /// </summary>
        /// <param name="iDataGroup">iDataGroup</param>
        DBProviderReturn<bool> Create(IDataGroup iDataGroup);
        /// <summary>
        /// Kreira virtualnu tabelu u bazi podataka na osnovu IDataViewGroup-a
        /// </summary>
        /// <param name="dataViewGroup">dataViewGroup</param>
        DBProviderReturn<bool> CreateView(IDataViewGroup dataViewGroup);
        /// <summary>
        /// Brise tabelu iz baze
        /// </summary>
        /// <param name="dgName">dgName</param>
        DBProviderReturn<bool> Delete(string dgName);
        /// <summary>
        /// Kreira relaciju u bazi podataka na osnovu IRelationShip-a
        /// </summary>
        /// <param name="relationship">relationship</param>
        DBProviderReturn<bool> Create(IRelationShip relationship);
        /// <summary>
        /// Brise relaciju iz baze na osnovu IRelationShip-a
        /// </summary>
        /// <param name="relationship">relationship</param>
        DBProviderReturn<bool> Delete(IRelationShip relationship);

        /// <summary>
        /// Podatak iz baze koja ispunjava zadatu criteriju
        /// </summary>
        /// <param name="iDataGroup">iDataGroup</param>
        /// <param name="criteria">criteria</param>
        DBProviderReturn<bool> Fetch(IDataGroup iDataGroup, DBCriteria criteria);

        /// <summary>
        /// Vraca tabelu svih redova koji ispunjavaju zadatu criteriju
        /// </summary>
        /// <param name="iDataGroupName">naziv iDataGroup-a</param>
        /// <param name="criteria">criteria</param>
        DBProviderReturn<DataTable> GetDataTable(string iDataGroupName, DBCriteria criteria);
        
        /// <summary>
        /// Izvrsava zadatu komandu optimizovano za SELECT operaciju
        /// </summary>
        /// <param name="dgName">sadrzaj</param>
        /// <param name="criteria">criteria</param>
        DBProviderReturn<Base.SafeDataReader> ExecuteReader(string dgName, DBCriteria criteria);

        /// <summary>
        /// Insert IDGRow-a
        /// </summary>
        /// <param name="iDGRow">iDGRow</param>
        DBProviderReturn<bool> Insert(IDGRow iDGRow);

        /// <summary>
        /// Update IDGRow-a
        /// </summary>
        /// <param name="iDGRow">iDGRow</param>
        DBProviderReturn<bool> Update(IDGRow iDGRow);

        /// <summary>
        /// brise IDGRow
        /// </summary>
        /// <param name="iDGRow">iDGRow</param>
        DBProviderReturn<bool> Delete(IDGRow iDGRow);
        
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="pks">pks</param>
        /// <param name="iDataGroup">iDataGroup</param>
        DBProviderReturn<bool> Delete(IDictionary<object, object> pks, IDataGroup iDataGroup);

        /// <summary>
        /// Dohvata red iz baze
        /// </summary>
        /// <param name="dataGroup">DataGroup.Name</param>
        /// <param name="primaryKey">primaryKey</param>
        DBProviderReturn<IDGRow> GetRow(string dataGroup, object[] primaryKey);
    }
}
