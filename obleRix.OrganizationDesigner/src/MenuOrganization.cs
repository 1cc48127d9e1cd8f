/*
 * Provides the menu command that opens the organization designer; the class attributes register it
 * under its command and menu paths. Each time the parent menu opens, OnParentPopup decides whether
 * the item is enabled. Run then creates the designer through the model-designer factory under the
 * key "OrganizationDesigner", shows it in the workspace and gives it the portal's organization
 * model.
 */
using System;
using System.Text;
using PortalBuilder.Base;

namespace PortalBuilder.OrganizationDesigner
{
    [Command("IDE\\Organization\\Open\\")]
    [oXMenuItem("PortalBuider\\MainMenu\\Designers\\Organization\\", 1)]
    public class MenuOrganization : AbstractMenuCommand
    {

        

        public MenuOrganization()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\Organization";
            Index = 0;
            // The caption is looked up by key in the IDE's language strings when the command is
            // constructed.
            Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_ORGANIZATION");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            // Enabled by default. It is turned off when a designer whose ModelType is
            // "OrganizationDesigner" is already open, or when GetPortal succeeds but returns no
            // portal. A missing service or a failed call leaves it enabled.
            this.IsEnabled = true;
            foreach (PortalBuilder.IDE.IWindowContent content in PortalBuilder.IDE.oXWorkSpace.WorkSpace.WindowContents)
            {
                if (!(content is PortalBuilder.IDE.IModelDesigner)) continue;

                if ((content as PortalBuilder.IDE.IModelDesigner).ModelType == "OrganizationDesigner")
                {
                    this.IsEnabled = false;
                    return ;
                }
            }
            PortalBuilder.PortalServices.IPortalModelManagerService service = PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService)) as PortalBuilder.PortalServices.IPortalModelManagerService;
            if (service != null)
            {
                PortalBuilder.Base.ServiceReturn<PortalBuilder.Model.CPortal> ret = service.GetPortal();
                if (ret.Sucess && ret.Object == null)
                {
                    this.IsEnabled = false;
                }
            }
        }

        public override object Run()
        {
            // The designer is shown before its model is set. When there is no service, the call
            // fails, or there is no portal, it is returned without a model.
            PortalBuilder.IDE.IModelDesigner designer = PortalBuilder.Base.Factory.oXFactory<PortalBuilder.IDE.IModelDesigner, PortalBuilder.IDE.ModelDesignerBuider>.Factory.Create("OrganizationDesigner");
            PortalBuilder.IDE.oXWorkSpace.WorkSpace.ShowWindowContent(designer);
            PortalBuilder.PortalServices.IPortalModelManagerService service = PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService)) as PortalBuilder.PortalServices.IPortalModelManagerService;
            if (service != null)
            {
                PortalBuilder.Base.ServiceReturn<PortalBuilder.Model.CPortal> ret = service.GetPortal();
                if (ret.Sucess && ret.Object != null)
                {
                    designer.Model = ret.Object.OrganizationModel; 
                }
            }
            return designer;
        }

    }
}
