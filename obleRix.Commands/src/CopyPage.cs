/*
 * Produces a duplicate of the page held in Owner: the page is cloned, renamed with a "_Copy"
 * suffix and given fresh identifiers, and the copy is returned without being added to the portal.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.Commands
{
    [Command("CopyPage")]
    public class CopyPage : AbstractCommand
    {
        public CopyPage()
        { }

        ~CopyPage()
        { }

        public override object Run()
        {
            IPortalPage ownPage = this.Owner as IPortalPage;
            // Owner must be an IPortalPage that also implements ICloneable; for a page named
            // "Home" the copy is named "Home_Copy".
            IPortalPage copyOfPage = (ownPage as ICloneable).Clone() as IPortalPage;
            copyOfPage.PageName += "_Copy";
            IGUIDService guidService = oXPortalServices.Services.GetService<IGUIDService>();
            copyOfPage.UMID = guidService.GetGUID();

            // Every control on the copy also gets a new UMID, so neither the copied page nor its
            // controls reuse an identifier.
            foreach (IPortalControl control in copyOfPage.PortalControls)
            {
                control.UMID = guidService.GetGUID();
            }

            return copyOfPage;
        }

    }
}
