/*
 * Registers this assembly as an add-in whose BildItems runs the base setup, then hands the
 * assembly to the menu service for its menu commands and to tellaRio.Factory for its commands.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.LayoutDesigner.Templates.Addin]

namespace PortalBuilder.LayoutDesigner.Templates
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
            : base()
        {

        }

        ///<inheritdoc/>
        public override void BildItems()
        {
            base.BildItems();
            IMenuService ims = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            ims.AddMenuCommand(this.GetType().Assembly);
            tellaRio.Factory.AddCommands(this.GetType().Assembly);
        }
    }
}
