/*
 * Assembly-level add-in attribute whose BildItems creates the main workspace form and installs it
 * as the static workspace. It then registers the docking layout, passes this assembly to the menu
 * service, attaches the shortcut listener, and shows the toolbox and property grid pads.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

[assembly: obleRix.Workspace.Addin]

namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.cydeNex;
    using static PortalBuilder.IDE.oXWorkSpace;
    /// <summary>
    /// Workspace Addin for PortalBuilder
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin() { }

        /// <summary>
        /// load components
        /// </summary>
        public override void BildItems()
        {
            base.BildItems();

            Workspace Workspace = new Workspace();
            oXWorkSpace.SetWorkSpace(Workspace);
            /// <summary>
            /// register layout
            /// </summary>
            oXWorkSpace.AddLayout(new WorkspaceLayoutAttribute(@"DockingLayout", typeof(WorkspaceLayout)));
            /// <summary>
            /// load new menus
            /// </summary>
            IMenuService ms = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            ms.AddMenuCommand(GetType().Assembly);

            oXShortCutProvider.Provider.Attach(new ShortCutListener());
            // No layout is set yet at this point, so ShowPad only adds these pads to Pads.
            // PrepareToShow later builds their View menu entries from that list and attaches the
            // layout.
            oXWorkSpace.WorkSpace.ShowPad(new ToolboxPad());
            oXWorkSpace.WorkSpace.ShowPad(new PropertyGridPad());

        }
    }
}
