using System;
using System.Collections.Specialized;

namespace PortalBuilder.Base
{
    /// <summary>
    /// The assemblies listed under an add-in's Runtime element; their Addin attributes are built.
    /// </summary>
    public class AddinRunTime
    {
        private StringCollection m_RuntimeAssemblies = new StringCollection();

        public StringCollection RuntimeAssemblies
        {
            get { return m_RuntimeAssemblies; }
        }
    }
}
