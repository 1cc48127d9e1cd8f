/*
 * Opens the startup page window from a menu command, or brings an already open one to the front,
 * and checks the menu item while one is open. Both the check and Run find the window by scanning
 * the workspace's window contents.
 */
using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace obleRix.StartupPage
{
    using static PortalBuilder.IDE.oXWorkSpace;
    [CommandAttribute("IDE\\Startup\\ShowStartupPage\\")]
    [oXMenuItemAttribute("PortalBuider\\MainMenu\\View\\StartupPage\\", 0)]
    [CommandAttribute("IDE\\StartupPage\\Show\\")]
    public class ShowStatupPage : AbstractMenuCommand
    {
        public ShowStatupPage()
        {
            m_Text = "Startup page";
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            // Recomputed each time the parent menu pops up, so the check follows windows opened or
            // closed since the last popup.
            this.IsChecked = this.StartPageWin == null ? false : true;
        }

        public override object Run()
        {

            // Reuses an open startup page instead of adding a second one.
            if (StartPageWin != null)
                StartPageWin.WorkspaceWindow.SelectWindow();

            else
            {
                StartupPageWindow win = new StartupPageWindow();
                WorkSpace.ShowWindowContent(win);
            }

            return null;
        }
    
        private StartupPageWindow StartPageWin
        {   
            get
            {
                // Returns the first startup page found, or null when none is open.
                foreach (IWindowContent localWin in WorkSpace.WindowContents)
                {
                    if (localWin is StartupPageWindow)
                    {
                        return (StartupPageWindow)localWin;
                    }
                
                }
                return null;
            }
        
        }

    }
}
