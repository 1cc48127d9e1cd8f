/*
 * Assembly-level add-in whose BildItems runs the base registrations first and then adds six
 * service instances to oXPortalServices, in the order written.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;

[assembly: PortalBuilder.PortalServices.Addin]

namespace PortalBuilder.PortalServices {
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute {
        public Addin() {   
        }

        public override void BildItems() {
            base.BildItems();
            // Each call to BildItems creates and adds new instances of all six services.
            oXPortalServices.AddNewService(new GUIDService());

            oXPortalServices.AddNewService(new LoginService());
            oXPortalServices.AddNewService(new TokenService());

            oXPortalServices.AddNewService(new PortalModelManagerService());
            oXPortalServices.AddNewService(new PortalRepositoryService());

            oXPortalServices.AddNewService(new PermissionService());
        }       
    }    
}
