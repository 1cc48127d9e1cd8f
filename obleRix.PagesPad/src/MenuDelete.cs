/*
 * Context-menu command for a single page that asks the portal manager to remove the page the menu
 * was opened on, then drops its reference to it.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\Delete", 7)]
  public class MenuDelete : AbstractMenuCommand
  {
    public MenuDelete()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Page\\Delete";
      Index = 7;
      Text = cydeNex.Language.GetString("STR_Delete");
      Icon = PagesPad.Properties.Resources.Delete;
    }

    public override object Run()
    {
      // The owner is cast with as, so an owner that isn't a page reaches RemovePage as null.
      oXPortalManager.Manager.RemovePage(m_Owner as IPortalPage);
      m_Owner = null;
      return null;
    }
  }
}
