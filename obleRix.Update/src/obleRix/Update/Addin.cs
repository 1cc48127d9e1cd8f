/*
 * Assembly-level add-in attribute whose BildItems, after the base work, gets the host's menu
 * service and passes it this assembly so its attributed menu commands are registered.
 */
using System;

[assembly: obleRix.Update.Addin]

namespace obleRix.Update
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false)]
    public class Addin : PortalBuilder.Base.AddinAttribute
    {
        public Addin():base() { }
        public override void BildItems()
        {
            base.BildItems();
            PortalBuilder.Base.IMenuService menuService = (PortalBuilder.Base.IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.IMenuService));
            menuService.AddMenuCommand(this.GetType().Assembly);
        }
    }
}
