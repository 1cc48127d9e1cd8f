/*
 * Context menu command labelled "New Data Group". When run, it passes a command path to the
 * tellaRio factory and returns whatever that call returns.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;

namespace PortalBuilder.DataGroupDesigner
{

    [oXMenuItemAttribute("PortalBulder\\DataGroupDesigner\\ConextMenu\\DataGroup\\New",0)]
    public class MenuNewDatGroup : AbstractMenuCommand
    {
        public MenuNewDatGroup() : base()
        {
            // Path and Index get the same values the attribute on this class declares.
            Path = @"PortalBulder\DataGroupDesigner\ConextMenu\DataGroup\New";
            Index = 0;
            Text = "New Data Group";
        }

        public override object Run()
        {
            return tellaRio.Factory.ExecudeCommand(@"IDE\DataGroup\New\", null);
        }
    }
}
