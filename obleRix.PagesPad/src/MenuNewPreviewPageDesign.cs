/*
 * Menu command that creates a blank preview page by running the factory command registered under
 * IDE\Pages\PortalPreviewPage\Blank\ with no argument, and returns whatever that command returns;
 * the page designer's preview-page submenu also lists it.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Pages\\New\\PreviewPage\\Design\\", 1)]
  public class MenuNewPreviewPageDesign : AbstractMenuCommand
  {
    public MenuNewPreviewPageDesign()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Pages\\New\\PreviewPage\\Design\\";
      Index = 1;
      Text = cydeNex.Language.GetString("STR_NEW_PREVIEW_PAGE_DESIGN");
    }
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\Blank\\", null);
    }
  }
}
