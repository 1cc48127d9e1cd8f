/*
 * Returns the current request's IProcessHandler: the module registered as "ProcessHttpModule", or
 * null when no module of that type is registered.
 */
using System.Web;
namespace PortalBuilder.ASP
{
   public class welveNor
    {
      public static IProcessHandler ProcessHandler
       {
           get
           {
               ProcessHttpModule module=HttpContext.Current.ApplicationInstance.Modules["ProcessHttpModule"] as  ProcessHttpModule;
                   return module;
           }
       }
    }
}
