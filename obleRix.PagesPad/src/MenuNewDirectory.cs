/*
 * Context-menu command that asks the pages pad to add a directory under the item the menu was
 * opened on, passing "Directory" as the name, then clears the owner.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Pages\\Directory\\", 3)]
  public class MenuNewDirectory : AbstractMenuCommand
  {
    public MenuNewDirectory()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Pages\\New\\Directory\\";
      Index = 0;
      Text = cydeNex.Language.GetString("STR_NEW_DIRECTORY");
      Icon = PagesPad.Properties.Resources.Folder_New;
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      // The owner goes to the pad as a plain object, with no cast, unlike the page commands that
      // cast it to IPortalPage.
      pagesPad.AddDirectory(m_Owner, "Directory");
      m_Owner = null;
      return null;
    }
  }
}
