/*
 * Declares the contracts a portal runtime exposes: IPortalProxy gathers the portal model, its
 * directories, language services, security token and runtime values, and hands out database
 * providers and services through two lookup interfaces that each accept either a type or a name.
 * Only the login context can be replaced through the proxy; every other proxy member is get-only.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
namespace PortalBuilder.PortalRuntime
{
    public interface IDBProviderProxy
    {
        PortalBuilder.Base.IDBProvider GetProvider(System.Type providerType);
        PortalBuilder.Base.IDBProvider GetProvider(string providerName);
    }
    public interface IServicesProxy
    {
        PortalBuilder.Base.IService GetService(System.Type serviceType);
        PortalBuilder.Base.IService GetService(string serviceName);
    }
    /// <summary>
    /// All three members are read-write, so a context can be updated in place as well as swapped
    /// whole through IPortalProxy.LoginContext.
    /// </summary>
    public interface ILoginContext
    {
        PortalBuilder.Model.ISecurityToken Token
        {
            get;
            set;
        }
        PortalBuilder.Model.IUserAccount UserAccount
        {
            get;
            set;
        }
        PortalBuilder.Model.IPerson Person
        {
            get;
            set;
        }
    }
    /// <summary>
    /// SetRuntimeValues takes a whole DBCriteria, while the other two members take a single string.
    /// </summary>
    public interface IRuntimeValues
    {
        void SetRuntimeValues(PortalBuilder.Base.DBCriteria dbCriteria);
        object GetRunTimeValue(string rValue);
        bool IsRuntimeValue(string rValue);
    }

    public interface IPortalProxy
    {
        PortalBuilder.Model.CPortal Portal
        {
            get;
        }
        PortalBuilder.Model.PortalDescriptor PortalDescriptor
        {
            get;
        }
        string PortalDirectory
        {
            get;
        }
        string StorageDirectory
        {
            get;
        }
        IDBProviderProxy DBProvider
        {
            get;
        }
        IServicesProxy PortalServices
        {
            get;
        }
        PortalBuilder.Base.ILanguageService Language
        {
            get;
        }
        PortalBuilder.Base.ILanguageManager LanguageManager
        {
            get;
        }
        PortalBuilder.Model.ISecurityToken SecurityToken
        {
            get;
        }
        PortalBuilder.PortalRuntime.IRuntimeValues RuntimeValues
        {
            get;
        }
        PortalBuilder.PortalRuntime.ILoginContext LoginContext
        {
            get;
            set;
        }
    }
}
