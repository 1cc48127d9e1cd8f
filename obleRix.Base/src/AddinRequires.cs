using System;
using System.Collections.Specialized;

namespace PortalBuilder.Base
{
    /// <summary>
    /// The assemblies listed under an add-in's Requires element; they are loaded before its runtime.
    /// </summary>
    public class AddinRequires
    {
        private StringCollection m_RequiresAssemblies = new StringCollection();

        public StringCollection RequiresAssemblies
        {
            get { return m_RequiresAssemblies; }
        }
    }
}
