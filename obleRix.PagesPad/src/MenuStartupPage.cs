/*
 * Builds the startup-page submenu of the page context menu. The parent entry does nothing when run
 * and only supplies two child commands: one makes the selected page the portal's startup page, and
 * the other opens a dialog that sets startup pages by role.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad 
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\StartupPage\\", 2)]
  public class MenuStartupPage : AbstractSubmenuBuilder
  {
    public MenuStartupPage()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Pages\\StartupPage\\";
      Index = 2;
      Text = cydeNex.Language.GetString("STR_SET_STARTUP_PAGE");
      Icon = PagesPad.Properties.Resources.Startup_Page;
      
    }

    public override object Run()
    {
      return null;
    }
    /// <summary>
    /// Each call creates a new pair of command instances, portal-wide first and role-based second;
    /// the owner argument is not used.
    /// </summary>
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      IMenuCommand[] IMCs = new IMenuCommand[2];
      IMCs[0] = new MenuPortalStartupPage();
      IMCs[1] = new MenuRoleStartupPage();
      return IMCs;
    }
  }
  public class MenuPortalStartupPage : AbstractMenuCommand
  {
    public MenuPortalStartupPage()
    {
      Text = cydeNex.Language.GetString("STR_Portal_Satrtup_Page");
      Icon = PagesPad.Properties.Resources.New_Page_Startup;
    }

    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      // The target page comes from the pad's selection, not from the menu owner.
      oXPortalManager.Manager.SetStartupPage(pagesPad.SelectedPage as IPortalPage);
      return null;
    }
  }
  public class MenuRoleStartupPage : AbstractMenuCommand
  {
    public MenuRoleStartupPage()
    {
      Text = cydeNex.Language.GetString("STR_Role_Satrtup_Page");
      Icon = PagesPad.Properties.Resources.New_Page_Role; ;
    }

    public override object Run()
    {
      // The factory creates the dialog from the interface name, and the dialog is shown without
      // being given the selected page.
      IRoleStartupPageDialog dlg = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IRoleStartupPageDialog).Name) as IRoleStartupPageDialog;
      IWorkspaceDialog workspaceDlg = oXWorkSpace.WorkSpace.CreateDialog(dlg);
      workspaceDlg.ShowWorkspaceDialog();
      return null;
    }
  }
}
