/*
 * Type converter of a string ID property (a control's STR_ID): the property grid offers the
 * portal's string IDs, from its language service, as the standard values; any other text is kept
 * as typed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;

namespace PortalBuilder.Editors
{
    public class StringIDTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(StringIDs());
        }

        /// <summary>
        /// The portal's string IDs in order.
        /// </summary>
        internal static ArrayList StringIDs()
        {
            ILanguageService languageService = (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));
            ArrayList ids = new ArrayList(languageService.Strings.Keys);
            ids.Sort();
            return ids;
        }
    }
}
