/*
 * Add-in entry point: registers the security designer's builder with the designer factory, so the
 * D,S designer shortcut can create the designer.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;

[assembly: PortalBuilder.SecurityDesigner.Addin]

namespace PortalBuilder.SecurityDesigner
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
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new SecurityDesignerBuilder());
        }
    }
}
