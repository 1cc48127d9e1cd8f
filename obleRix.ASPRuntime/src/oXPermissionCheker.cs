/*
 * Returns the current request's permission checker: the module registered as
 * "PermissionHttpModule", or null when no module of that type is registered.
 */
using System.Web;

namespace PortalBuilder.ASP
{
    public class oXPermissionCheker
    {
        public static IPermissionCheker Premission
        {
            get
            {
                PermissionHttpModule module = HttpContext.Current.ApplicationInstance.Modules["PermissionHttpModule"] as PermissionHttpModule;
                return module;
            }
        }
    }
}
