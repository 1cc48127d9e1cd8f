/*
 * Lets an object be given, or expose, the IServiceHost it uses.
 */
namespace PortalBuilder.Base
{
    public interface IServiceHostProvider 
    {
        #region Properties
        IServiceHost Services { get; set; }
        #endregion Properties
    }
}
