/*
 * Context-menu command that duplicates the page selected in the pages pad, adds the copy to the
 * portal manager, opens it in a designer chosen by the page's type and marks the portal as
 * changed.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBulder\\PagesPad\\ConextMenu\\Page\\CopyPage\\", 5)]
  public class MenuCopyPage : AbstractMenuCommand
  {
    public MenuCopyPage()
    {
      Path = "PortalBulder\\PagesPad\\ConextMenu\\Page\\CopyPage\\";
      Index = 5;
      Text = cydeNex.Language.GetString("STR_CopyPage");
    }
    public override object Run()
    {
      IPagesPad pagesPad = null;
      pagesPad = oXWorkSpace.WorkSpace.Pads["PagesPad"] as IPagesPad;
      
      // The page comes from the pad's current selection, not from the menu owner; with no
      // selection the command does nothing.
      IPortalPage page = pagesPad.SelectedPage;
      if (page != null)
      {
        // Any result that isn't an IPortalPage leaves the portal unchanged.
        IPortalPage newPage = tellaRio.Factory.ExecudeCommand("CopyPage", page) as IPortalPage;
        if (newPage != null)
        {
          oXPortalManager.Manager.AddPage(newPage);
          IModelDesigner designer = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(newPage.Type);
          oXWorkSpace.WorkSpace.ShowWindowContent(designer);
          designer.Model = newPage;
          oXPortalManager.Manager.IsDirty = true;
        }
      }
      return null;
    }
  }
}
