/*
 * Declares lookup of an IService by runtime Type or by generic type parameter.
 */
using System;

namespace PortalBuilder.Base
{
    public interface IServiceHost
    {

        #region Methods
        IService GetService(Type serviceType);

        TService GetService<TService>() where TService: class;

    
        #endregion Methods
    }

}
