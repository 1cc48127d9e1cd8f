/*
 * Context-menu command for a single page that asks the pages pad to rename the page the menu was
 * opened on, then clears the owner.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\Rename", 6)]
  public class MenuRenamePage : AbstractMenuCommand
  {
    public MenuRenamePage()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Page\\Rename";
      Index = 6;
      Text = cydeNex.Language.GetString("STR_RENAME");
      // A separator follows this entry.
      EndSeparator = true;
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      pagesPad.RenamePage(m_Owner as IPortalPage);
      m_Owner = null;
      return null;
    }
  }
}
