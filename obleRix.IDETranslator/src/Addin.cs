/*
 * Add-in entry point: registers the Tools menu's IDETranslator item.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: obleRix.IDETranslator.Addin]

namespace obleRix.IDETranslator
{
    /// <summary>
    /// Restricts this attribute to assemblies, which matches the assembly-level declaration above
    /// the namespace.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin() : base()
        {
        }

        public override void BildItems()
        {
            // Base items are built before the menu commands are registered.
            base.BildItems();
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            // Hands over this add-in's own assembly; if no menu service is registered, the cast
            // yields null and this call throws.
            menuService.AddMenuCommand(GetType().Assembly);
        }
    }
}
