/*
 * Registers SQL support with the PortalBuilder factory. The assembly attribute marks Addin as this
 * assembly's add-in, and BildItems runs the base step before adding an SQLDGProviderBuilder to the
 * IExternalDataGroupProvider factory.
 */
using System;
using System.Reflection;
using PortalBuilder.Base;
using PortalBuilder.Model;

[assembly: obleRix.SQLExternalDataGroupProvider.Addin]

namespace obleRix.SQLExternalDataGroupProvider
{
    [AttributeUsage(System.AttributeTargets.Assembly)]
    public class Addin : PortalBuilder.Base.AddinAttribute
    {
        public Addin()
        {

            
        }
        public override void BildItems()
        {
            base.BildItems();          
            PortalBuilder.Base.Factory.oXFactory<IExternalDataGroupProvider, ExternalDataGroupProviderBuilder>.Factory.
                AddBuilder(new SQLDGProviderBuilder());          
        }
    }
}
