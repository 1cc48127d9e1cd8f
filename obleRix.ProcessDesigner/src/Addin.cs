/*
 * Declares this assembly as an add-in; building its items adds a process designer builder to the
 * model designer factory and passes the assembly to the IDE menu service.
 */
using System;
using PortalBuilder.PortalServices;
using PortalBuilder.IDE;
using PortalBuilder.Base;

[assembly: PortalBuilder.ProcessDesigner.Addin]

namespace PortalBuilder.ProcessDesigner
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin():base()
        {
        }
        public override void BildItems()
        {
            base.BildItems();
            // The builder is added only when BildItems runs, after the base class builds its own
            // items.
            PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new ProcessDesignerBuilder());
            IMenuService oMenus = (IMenuService)IDEServices.oXIDEServices.Services.GetService(typeof(IMenuService));
            oMenus.AddMenuCommand(this.GetType().Assembly);
        }
    }
}
