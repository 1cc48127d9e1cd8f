/*
 * Reads licensing and descriptive metadata from an assembly by reflection. It supplies the
 * licence-request attribute the checker uses to decide whether a licence is needed, along with the
 * title, description and version parts for display. Each reader tolerates a null assembly and
 * falls back to a fixed default rather than passing an error on. The service is registered once in
 * LicenseServices and initialised together with the others.
 */
#region [      --- using --             ]
using System;
using System.Reflection;
using PortalBuilder.Base;
using PortalBuilder.Base.License;

#endregion
/// <summary>
/// The namespace for the support functions for the assemblies of the software.
/// Under this namespace should the functions for reading asm desciption and requre 
/// licence.
/// </summary>
namespace obleRix.LicenseV2
{
    public class AssemblyService : PortalBuilder.Base.AbstractService 
        
    {
        #region [      --- constructors ---              ] 
        /// <summary>
        /// AssemblyService constructor
        /// </summary>
        public AssemblyService()
            :
            base()
        {

        }

        #endregion
        #region [      --- InitilizeService ---            ] 
        /// <summary>
        /// Sets m_IsInitalized before the base call; the configuration itself is handled only by
        /// the base class.
        /// </summary>
        public override void  InitilizeService(ConfigCollection config)
        {
            m_IsInitalized = true;
 	        base.InitilizeService(config);
        }
        #endregion

        #region [      --- isAssemblyRequestLicence ---              ] 
        /// <summary>
        /// Say if a asseembly request license
        /// </summary>
        /// <param name="asm"></param>
        /// <returns></returns>
        public LicenseRequstAtribute isAssemblyRequestLicence(Assembly asm)
        {

            // Stays null for a null assembly, a missing attribute or any reflection error, which
            // the checker treats as no licence needed.
            LicenseRequstAtribute minRequestLicense = null;
            try
            {
                if (asm != null)
                {
                    Object[] customAttributes = asm.GetCustomAttributes(typeof(LicenseRequstAtribute), true);
                    if (customAttributes != null && customAttributes.Length > 0)
                    {

                        // Only the first matching attribute is used when several are found, and
                        // inherited attributes are included in the search.
                        minRequestLicense = customAttributes[0] as LicenseRequstAtribute;

                    }

                }
            }
            catch (Exception)
            {

            }

            return minRequestLicense;


        }

        #endregion
        #region [      --- GetAssemblyTitel ---              ] 
        public string GetAssemblyTitel(Assembly asm)
        {
            // A single space, not an empty string, is returned when the assembly is null or has no
            // title attribute.
            string title = " ";

            if (asm != null)
            {
                Object[] customAttributes = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), true);
                if (customAttributes != null && customAttributes.Length > 0)
                {
                    title = (customAttributes[0] as AssemblyTitleAttribute).Title;
                }
            }
            return title;
        }
        #endregion
        #region [      --- GetAssemblyDescription ---              ] 
        public string GetAssemblyDescription(Assembly asm)
        {
            // As with the title, a single space is the fallback for a null assembly or a missing
            // description attribute.
            string descr = " ";
            if (asm != null)
            {
                Object[] customAttributes1 = asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true);
                if (customAttributes1 != null && customAttributes1.Length > 0)
                {
                    descr = (customAttributes1[0] as AssemblyDescriptionAttribute).Description;
                }
            }

            return descr;
        }
        #endregion

        #region [      --- GetAssemblyVersion ---              ] 
        public void GetAssemblyVersion(Assembly asm, out string major, out string minor, out string bild)
        {
            // Each part stays "0" if the assembly is null or its name lacks this shape, since the
            // exception is swallowed. Parts assigned before a failure keep their values.
            major = "0";
            minor = "0";
            bild = "0";

            try
            {
                //Name, Version=4.1.8.0, Culture=neutral, PublicKeyToken=null
                string strFullVers = asm.ToString();
                // Version=4.1.8.0
                string[] strTemp = strFullVers.Split(',');
                //4.1.8.0
                string[] strVerSionArr = strTemp[1].Split('=');
                //4, 1, 8, 0
                string[] strVerion = strVerSionArr[1].Split('.');

                major = strVerion[0];
                minor = strVerion[1];
                bild = strVerion[2];
            }
            catch (Exception)
            {
                // do nothing
            }
        }
        #endregion
    }
}
