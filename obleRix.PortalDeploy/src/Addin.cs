/*
 * Add-in entry point: puts the portal deploy on the Tools menu and registers its command, which
 * Ctrl+W runs.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.PortalDeploy.Addin]

namespace PortalBuilder.PortalDeploy
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public override void BildItems()
        {
            base.BildItems();
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);
            tellaRio.Factory.AddCommands(GetType().Assembly);
        }
    }
}
