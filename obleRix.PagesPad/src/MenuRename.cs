/*
 * Context-menu command for a pages folder node that passes the item the menu was opened on to the
 * pages pad's RenameDirectory.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Pages\\Rename", 4)]
  public class MenuRename : AbstractMenuCommand
  {
    public MenuRename()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Pages\\Rename";
      Index = 2;
      Text = cydeNex.Language.GetString("STR_RENAME");
      // A separator is drawn above this entry; unlike the page commands, this command keeps its
      // owner after Run.
      BeginSeparator = true;
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      pagesPad.RenameDirectory(m_Owner);
      return null;
    }
  }
}
