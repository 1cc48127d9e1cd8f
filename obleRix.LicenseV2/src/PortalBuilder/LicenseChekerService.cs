/*
 * Decides whether a given assembly may run under the licensing rules. It reads the assembly's
 * licence request through AssemblyService, then asks SoftwareLicenseService for a full licence and
 * DemoLicenseService for a trial, all fetched from the shared LicenseServices registry. A full
 * licence wins over a trial and clears any trial notice, while a trial that passes keeps its
 * notice in msgTitle.
 */
namespace PortalBuilder
{
    using System;
    using System.Reflection;
    using PortalBuilder.Base.License;
    using obleRix.LicenseV2;
    using obleRix.LicenseV2.SoftwareLicense;
    using obleRix.LicenseV2.DemoLicenseService;

    public class LicenseChekerService : Base.AbstractService
   {
      
      /// <summary>
      /// Initializes a new instance of the <see cref="LicenseChekerService"/> class.
      /// </summary>
      public LicenseChekerService()
      {
      }
      #region [      --- isLicense --            ] 
      /// <summary>
      /// Returns true when no licence is requested, or when a full licence or a trial covers the
      /// assembly.
      /// </summary>
      public bool isLicense( Assembly asm, out string msgTitle)
      {
          msgTitle = string.Empty;

          bool isOK = false; //is licence  or demo licens;
          bool isGlobalLicenceOK = false;
          bool isDemoLicenseOK = false;
          bool isError = false;

          LicenseRequstAtribute RequestLicense = null;
          try
          {
              AssemblyService asms =(AssemblyService)LicenseServices.Services.GetService(typeof (AssemblyService));
              RequestLicense = asms.isAssemblyRequestLicence(asm);
              // A missing attribute, or one with RequestLicense false, means the assembly may run.
              // The finally block still runs but cannot change this return value.
              if (RequestLicense == null || !RequestLicense.RequestLicense)// no licence needed. So OK
                  return true;
              SoftwareLicenseService licenseCheck =(SoftwareLicenseService) LicenseServices.Services.GetService(typeof(SoftwareLicenseService)) ;
              isGlobalLicenceOK = licenseCheck.isLicenced(RequestLicense);   
             

              DemoLicenseService demoLicense = (DemoLicenseService)LicenseServices.Services.GetService(typeof(DemoLicenseService)); 
              // The trial is checked even when a full licence was found, and the finally block
              // then discards its notice.
              isDemoLicenseOK = demoLicense.isDemo(RequestLicense, out msgTitle);
              
           }
          catch(  Exception)
          {
              //do nothing
          }
          finally
          {
              // An exception above leaves the flags at their last values, so a failure before a
              // check counts as that check failing.
              if(isGlobalLicenceOK)
              {
                  isOK = isGlobalLicenceOK;
                  msgTitle = string.Empty;
              }
              else if(isDemoLicenseOK)
              {
                  isOK = isDemoLicenseOK;
              }
              else if(isError)
              {
                  isOK = true; // !!! because of error        
                  msgTitle = string.Empty; // no title
              }
          }
          return isOK;
            
      }
        #endregion
        
    }
}
