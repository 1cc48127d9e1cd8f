/*
 * Context-menu command for a pages folder node that hands the item the menu was opened on to the
 * pages pad's DeleteDirectory, looking the pad up under the key "PagesPad" in the workspace pads.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;
using System.Drawing;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Pages\\Delete", 5)]
  public class MenuDeleteDir : AbstractMenuCommand
  {
    public MenuDeleteDir()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Pages\\Delete";
      Index = 3;
      Text = cydeNex.Language.GetString("STR_Delete");
      // Draws a separator above this entry.
      BeginSeparator = true;
      Icon = PagesPad.Properties.Resources.Folder_Delete; 
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      pagesPad.DeleteDirectory(m_Owner);
      return null;
    }
  }

}
