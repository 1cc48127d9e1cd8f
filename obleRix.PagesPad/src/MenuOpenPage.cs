/*
 * Context-menu command that opens the page currently selected in the pages pad; the pad's
 * OpenSelectedPage does the opening, and the command then clears its owner and returns null.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  #region Begin of MenuOpenPage
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\Open\\", 1)]
  public class MenuOpenPage : AbstractMenuCommand
  {
    public MenuOpenPage()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Page\\Open\\";
      Index = 1;
      Text = cydeNex.Language.GetString("STR_OPEN_PAGE");
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      pagesPad.OpenSelectedPage();
      m_Owner = null;
      return null;
    }
  }
  #endregion
}
