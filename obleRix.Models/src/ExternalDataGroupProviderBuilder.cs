using System;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Builds the provider of external data groups of one type; the type is the builder's key.
    /// </summary>
    public abstract class ExternalDataGroupProviderBuilder : CBaseBuider<IExternalDataGroupProvider>
    {
        public ExternalDataGroupProviderBuilder()
        {
        }
    }
}
