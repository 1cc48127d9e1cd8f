/*
 * Add-in entry point: when the host calls BildItems, this runs the base registration, shows a new
 * data model pad in the workspace, then adds this assembly's menu commands.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.DatabaseTreePad.Addin]

namespace PortalBuilder.DatabaseTreePad
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
        {
        }
        public override void BildItems()
        {
            base.BildItems();
            IDE.oXWorkSpace.WorkSpace.ShowPad(new ucPortalDataModelPad());
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);
        }
    }
}
