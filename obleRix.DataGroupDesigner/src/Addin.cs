/*
 * Assembly attribute whose BildItems connects the data group designer to the IDE. It registers a
 * designer builder with the model designer factory and passes this assembly to the IDE menu
 * service.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Base.Factory;

[assembly: PortalBuilder.DataGroupDesigner.Addin]

namespace PortalBuilder.DataGroupDesigner
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
            : base()
        { }

        public override void BildItems()
        {
            // Base registrations run first, before this add-in's own builder and menu entries are
            // added.
            base.BildItems();            
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new DataGroupDesignerBuilder() as ModelDesignerBuider);
            ((IMenuService)IDEServices.oXIDEServices.Services.GetService(typeof(IMenuService))).AddMenuCommand(this.GetType().Assembly);
        }

    }

}
