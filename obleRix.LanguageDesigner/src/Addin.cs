/*
 * Assembly attribute that, when BildItems runs, registers the language designer builder with the
 * designer factory and adds this assembly's menu commands.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Base.Factory;

[assembly: PortalBuilder.LanguageDesigner.Addin]

namespace PortalBuilder.LanguageDesigner
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class Addin : PortalBuilder.Base.AddinAttribute
	{
		public Addin(): base()
		{
		}

        ~Addin()
        {
        }


		public override void BildItems()
		{
			base.BildItems();

            // The factory can then create a ucLanguageDesigner for the "LanguageDesigner" type.
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new LanguageDesignerBuilder());

            PortalBuilder.Base.IMenuService ms = (PortalBuilder.Base.IMenuService)IDEServices.oXIDEServices.Services.GetService(typeof(IMenuService));
            ms.AddMenuCommand(this.GetType().Assembly);
        }
	}
}
