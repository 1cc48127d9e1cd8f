/*
 * Add-in entry point: registers the View menu's Startup page item and the commands that show
 * the start page.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: obleRix.StartupPage.Addin]

namespace obleRix.StartupPage
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin() : base()
        {
        }

        public override void BildItems()
        {
            base.BildItems();
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);
            tellaRio.Factory.AddCommands(GetType().Assembly);
        }
    }
}
