/*
 * Registers the organization designer with the IDE when the add-in loads. BildItems adds
 * OrganizationDesignerBuilder to the model-designer factory, so a Create request for the type
 * "OrganizationDesigner" yields a new designer. It also hands this assembly to the menu service
 * and to the command factory.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Model;
using PortalBuilder.IDEServices;


[assembly: PortalBuilder.OrganizationDesigner.Addin]

namespace PortalBuilder.OrganizationDesigner
{
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
        {
        }

        public override void BildItems()
        {
            base.BildItems();
            // The builder's Type string is the key that MenuOrganization passes to Create.
            PortalBuilder.Base.Factory.oXFactory<PortalBuilder.IDE.IModelDesigner, PortalBuilder.IDE.ModelDesignerBuider>.Factory.AddBuilder(new OrganizationDesignerBuilder());
            PortalBuilder.Base.IMenuService menuservice = oXIDEServices.Services.GetService(typeof(Base.IMenuService)) as Base.IMenuService;
            menuservice.AddMenuCommand(this.GetType().Assembly);
            tellaRio.Factory.AddCommands(this.GetType().Assembly);
        }
    }


    /// <summary>
    /// The Builder for the Organization Designer
    /// </summary>
    public class OrganizationDesignerBuilder : ModelDesignerBuider
    {
        

        /// <summary>
        /// Get the Type
        /// </summary>
        public override string Type { get { return "OrganizationDesigner"; } }

        /// <summary>
        /// Create an Organization Designer without Parameters
        /// </summary>
        /// <returns>new Organization Designer</returns>
        public override IModelDesigner Build()
        {
            return new V2.ucOrganizationDesigner();
        }

        /// <summary>
        /// Create an Organization Designer with Parameters
        /// </summary>
        /// <returns>new Organization Designer</returns>
        public override IModelDesigner Build(object[] constructorValues)
        {
            // constructorValues are ignored; every call returns a new designer from the
            // parameterless Build.
            return Build();
        }
    }
}
