/*
 * Add-in entry point: shows the pages pad and registers its menus and the Ctrl+P page shortcuts.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.PagesPad.Addin]

namespace PortalBuilder.PagesPad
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
            IDE.oXWorkSpace.WorkSpace.ShowPad(new ucPagesPad());
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);
            oXShortCutProvider.Provider.Attach(new ShortCutListener());
        }
    }
}
