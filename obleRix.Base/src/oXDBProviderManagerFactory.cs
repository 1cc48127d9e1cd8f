/*
 * Lazily creates one shared CDBProviderManagerFactory and hands out the same instance on every
 * call.
 */
namespace PortalBuilder.Base
{
	public class oXDBProviderManagerFactory
	{
		private oXDBProviderManagerFactory() { }
		private static IDBProviderManagerFactory m_Factory = null;
		private static object lockObject = new object();
		public static IDBProviderManagerFactory Factory
		{
			get
			{
				if (m_Factory == null) lock (lockObject)
					{
						// The second check inside the lock keeps two threads that both passed the
						// first check from each creating a factory.
						if (m_Factory == null)
							m_Factory = new CDBProviderManagerFactory();
					}
				return m_Factory;
			}
		}
	}
}
