/*
 * Registers provider manager types found by attribute and creates them by name.
 * AddDBProviderManager scans an assembly and records each DBProviderManagerAtrribute together with
 * the type it decorates. Create instantiates the first recorded type whose ManagerName matches.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace PortalBuilder.Base
{
	public class CDBProviderManagerFactory : IDBProviderManagerFactory
	{


		#region Members
		private List<DBProviderManagerAtrribute> m_ProviderManagers = new List<DBProviderManagerAtrribute>();

		#endregion
		#region Ctor
		/// <summary>
		/// Default constructor
		/// </summary>
		public CDBProviderManagerFactory()
		{

		}
		#endregion
		#region IDBProviderFactory Members



		public void AddDBProviderManager(Assembly asm)
		{
			try
			{
				foreach (Type t in asm.GetTypes())
				{
					// An undecorated type yields an empty array, so the inner loop simply adds
					// nothing.
					object[] ats = t.GetCustomAttributes(typeof(DBProviderManagerAtrribute), false);
					if (ats != null)
					{
						foreach (DBProviderManagerAtrribute att in ats)
						{
							// Storing the decorated type on the attribute is what lets Create
							// instantiate it later.
							att.DBProviderManagerType = t;
							m_ProviderManagers.Add(att);
						}
					}
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public IDBProviderManager Create(string dbProviderMangerName)
		{
			IDBProviderManager mgr = null;
			DBProviderManagerAtrribute att = null;
			try
			{

				foreach (DBProviderManagerAtrribute item in m_ProviderManagers)
				{
					// Names compare exactly, and the first match wins, so scanning the same
					// assembly twice adds duplicates without changing the result.
					if (item.ManagerName == dbProviderMangerName)
					{
						att = item;
						break;
					}
				}

				if (att != null)
				{

					// This needs a public parameterless constructor; an unknown name skips it and
					// returns null.
					mgr = (IDBProviderManager)Activator.CreateInstance(att.DBProviderManagerType);
				}
			}
			catch (Exception ex)
			{
				mgr = null;
				throw ex;
			}
			finally
			{
			}
			return mgr;
		}


		/// <summary>
		/// Get provider mangers
		/// </summary>
		public List<DBProviderManagerAtrribute> ProviderManagers
		{
			get { return m_ProviderManagers; }
		}
		#endregion
	}
}
