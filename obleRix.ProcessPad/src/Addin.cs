/*
 * Add-in entry point: shows the process pad and registers its context menus.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.ProcessPad.Addin]

namespace PortalBuilder.ProcessPad
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        /// <summary>
        /// Base items first; then a new ucProcessPad is shown in the workspace and this assembly is
        /// scanned for menu commands, which registers the process pad's context menus.
        /// </summary>
        public override void BildItems()
        {
            base.BildItems();
            IDE.oXWorkSpace.WorkSpace.ShowPad(new ucProcessPad());
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);
        }
    }
}
