namespace PortalBuilder
{
    /// <summary>
    /// Finds the SQL servers offered in the server lists: those the settings name.
    /// </summary>
    public static class SqlLocator
    {
        /// <summary>
        /// The servers of the running configuration's SQLServer setting (several separated by
        /// ';'); null when it names none.
        /// </summary>
        public static string[] GetServers()
        {
            string servers = PortalConfig.Config.SQLServer;
            if (string.IsNullOrEmpty(servers))
                return null;
            return servers.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
