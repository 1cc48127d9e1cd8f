[assembly: PortalBuilder.SQLDatabaseProviders.Addin]

namespace PortalBuilder.SQLDatabaseProviders
{
    using System;
    using PortalBuilder.Base;

        /// <summary>
        /// Attribute indicating a file from which this assembly will be loaded will be attached to the PortalService.
        /// </summary>
        [AttributeUsage(AttributeTargets.Assembly)]
        public class Addin :PortalBuilder.Base.AddinAttribute
        {
            public Addin()
                : base()
            {   }

            /// <summary>
            /// This method is essentially the constructor for plugins.  Since plugins are never instantiated directly by 
            /// PortalBuilder, this is the initialization point for the plugin as a whole.
            /// </summary>
            public override void BildItems()
            {
                base.BildItems();
                // The assembly hands itself to the factory so that it can discover the provider
                // manager classes it declares. This runs after the base attribute has finished its
                // own setup.
                oXDBProviderManagerFactory.Factory.AddDBProviderManager(this.GetType().Assembly);
            }


        }

}
