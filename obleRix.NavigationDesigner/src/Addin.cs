/*
 * The navigation designer's add-in: the designer for "NavigationModel", its menus and its two
 * toolbar commands.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

[assembly: obleRix.NavigationDesigner.Addin]

namespace obleRix.NavigationDesigner
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        /// <summary>
        /// The base build runs first; then this add-in's designer builder, its two commands and the
        /// menu commands of this assembly are registered.
        /// </summary>
        public override void BildItems()
        {
            base.BildItems();
            // The builder is added to the shared designer factory, under the name its Type
            // property returns.
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new NavigationDesignerBuilder());
            tellaRio.Factory.AddCommand("NewNavigationNode", typeof(NewNavigationNodeCommand));
            tellaRio.Factory.AddCommand("DeleteNavigationNode", typeof(DeleteNavigationNodeCommand));
            // A null service leaves menuService null, so the next line throws; a service of
            // another type makes the cast throw.
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(this.GetType().Assembly);
        }
    }

    public class NavigationDesignerBuilder : ModelDesignerBuider
    {
        public override IModelDesigner Build()
        {
            return new ucNavigationDesigner();
        }

        /// <summary>
        /// Constructor values are ignored, so each call makes a fresh designer exactly as Build()
        /// does.
        /// </summary>
        public override IModelDesigner Build(params object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            // A fixed name, the same for every instance of this builder.
            get { return "NavigationModel"; }
        }
    }
}
