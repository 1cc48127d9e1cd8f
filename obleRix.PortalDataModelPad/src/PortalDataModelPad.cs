/*
 * Two context menu commands for the pad's external data groups node. The first opens the
 * configuration of the loaded portal's external data groups and returns whatever that call
 * returns. The second synchronizes those groups and then raises the portal manager's
 * external-tables-changed notification. Both reach the groups through the manager's current
 * portal, so a portal must be loaded when either runs.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;
using PortalBuilder.IDE;
using System.Windows.Forms;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\ExternalDataGroups\ShowConfig\", 0)]
    public class ExternalDataGroupsMenu : AbstractMenuCommand
    {
        public ExternalDataGroupsMenu()
        {
            Path = @"IDE\DatabaseTreePad\ConextMenu\ExternalDataGroups\ShowConfig\";
            Index = 0;
            Text = Language.GetString("STR_Config");
        }
        ~ExternalDataGroupsMenu()
        {
        }

        public override object Run()
        {
           return IDE.oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups.ShowConfig();
        }
    }



    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\ExternalDataGroups\Synhronise\",1)]
    public class ExternalDataGroupsMenu1 : AbstractMenuCommand
    {
        public ExternalDataGroupsMenu1()
        {
            Path = @"IDE\DatabaseTreePad\ConextMenu\ExternalDataGroups\Synhronise\";
            Index = 1;
            Text = Language.GetString("STR_Synhronize");
        }
        ~ExternalDataGroupsMenu1()
        {
        }

        public override object Run()
        {
            // Synchronize completes before the change notification is raised, so the notification
            // follows the update of the external groups.
            oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups.Synchronize();
            // The provider reports the change before the portal's copy of its groups is refreshed.
            oXPortalManager.Manager.FireExternalTablesChanged();
            return null;
        }
    }
}
