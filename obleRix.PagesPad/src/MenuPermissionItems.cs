/*
 * Context-menu command that edits the permissions of the selected page in a workspace dialog,
 * which the dialog factory builds under the name of the IRequestPermissionDialog interface.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad 
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\PermissionItems\\", 4)]
  public class MenuPermissionItems : AbstractMenuCommand
  {
    public MenuPermissionItems()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Page\\PermissionItems\\";
      Index = 4;
      Text = cydeNex.Language.GetString("STR_PERMISSIONS");
      Icon = PagesPad.Properties.Resources.Permission_Items;
      EndSeparator = true;

    }


    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      // With no selected page the command returns before any dialog is created.
      if (pagesPad.SelectedPage == null) return null;
      IRequestPermissionDialog dlg = oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(IRequestPermissionDialog).Name) as IRequestPermissionDialog;
      IWorkspaceDialog workspaceDlg = oXWorkSpace.WorkSpace.CreateDialog(dlg);
      // The page is handed over after the workspace dialog is created and before it is shown; a
      // page that doesn't implement IRequestPermissions2 arrives as null.
      dlg.RequestPermissions2 = (pagesPad.SelectedPage as IRequestPermissions2);
      workspaceDlg.ShowWorkspaceDialog();
      m_Owner = null;
      return null;
    }
  }
}
