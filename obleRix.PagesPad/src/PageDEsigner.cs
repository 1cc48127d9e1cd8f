/*
 * Builds the Page Designer entry of the main Designers menu. Its submenu holds a command for a new
 * plain page, submenus for new insert, preview and select pages, and a dynamic list of the
 * portal's existing pages. Each entry overrides OnParentPopup to enable itself only while the
 * portal manager has a portal loaded, and the page list checks that flag before it reads the
 * portal. Choosing a listed page brings its open designer to the front or opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.PagesPad
{
  [oXMenuItem("PortalBuider\\MainMenu\\Designers\\PageDesigner\\", 4)]
  public class PageDEsigner : AbstractSubmenuBuilder
  {
    public PageDEsigner()
		{
      Path = "PortalBuider\\MainMenu\\Designers\\PageDesigner\\";
      Index = 3;
      Text = cydeNex.Language.GetString("STR_Page_Designer");
      Icon = PagesPad.Properties.Resources.PagesPad;
    }

    /// <summary>
    /// Each call creates a fresh set of five entries; the owner argument is ignored.
    /// </summary>
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      List<IMenuCommand> commands = new List<IMenuCommand>();
      commands.Add(new PageDEsignerNewPage());
      commands.Add(new PageDEsignerNewInsertPage());
      commands.Add(new PageDEsignerNewPreviewPage());
      commands.Add(new PageDEsignerNewSelectPage());
      commands.Add(new PageDEsignerPages());
      return commands.ToArray();
    }

    /// <summary>
    /// The base runs first and IsEnabled is set after it, so the portal check decides the final
    /// state.
    /// </summary>
    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    public override object Run()
    {
      return null;
    }
  }
  public class PageDEsignerNewPage:AbstractMenuCommand
  {
    public PageDEsignerNewPage()
    {
      Path = "PortalBuider\\MainMenu\\Designers\\PageDesigner\\NewPage\\";
      Text = Text = cydeNex.Language.GetString("STR_NEW_PAGE");
    }

    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    /// <summary>
    /// Runs the factory command for a new portal page with no argument and returns its result.
    /// </summary>
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPage\\New\\", null);
    }
  }
  public class PageDEsignerNewInsertPage : AbstractSubmenuBuilder
  {
    public PageDEsignerNewInsertPage()
    {
      Index = 1;
      Text = cydeNex.Language.GetString("STR_NEW_INSERT_PAGE");
      Icon = PagesPad.Properties.Resources.Insert_Page;
      Path = "PortalBuider\\MainMenu\\Designers\\PageDesigner\\NewInsertPage\\";
      BeginSeparator = true;
    }
    /// <summary>
    /// This submenu overrides each child's Path by appending Design\ or Template\ to its own,
    /// giving paths that end in NewInsertPage\Design\ and NewInsertPage\Template\.
    /// </summary>
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      List<IMenuCommand> commands = new List<IMenuCommand>();
      IMenuCommand command = new MenuNewInsertPageDesign();
      command.Path = Path + "Design\\";
      commands.Add(command);
      command = new MenuNewInsertPageTemplate();
      command.Path = Path + "Template\\";
      commands.Add(command);
      return commands.ToArray();
    }
    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    public override object Run()
    {
      return null;
    }
  }

  public class PageDEsignerNewSelectPage : AbstractSubmenuBuilder
  {
    public PageDEsignerNewSelectPage()
    {
      Index = 1;
      Text = cydeNex.Language.GetString("STR_NEW_SELECT_PAGE");
      Icon = PagesPad.Properties.Resources.Select_Page;
      Path = "PortalBuider\\MainMenu\\Designers\\PageDesigner\\NewSelectPage\\";
      BeginSeparator = true;
    }
    /// <summary>
    /// Here the children's paths stay as their own constructors set them.
    /// </summary>
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      List<IMenuCommand> commands = new List<IMenuCommand>();
      
      commands.Add(new MenuNewSelectPageDesign());
      
      commands.Add(new MenuNewSelectPageTemplate());
      
      return commands.ToArray();
    }
    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    public override object Run()
    {
      return null;
    }
  }
  /// <summary>
  /// Submenu of ways to create a preview page; it sets no Path of its own.
  /// </summary>
  public class PageDEsignerNewPreviewPage : AbstractSubmenuBuilder
  {
    public PageDEsignerNewPreviewPage()
    {
      Index = 2;
      Text = cydeNex.Language.GetString("STR_NEW_PREVIEW_PAGE");
      Icon = PagesPad.Properties.Resources.Preview_Page;
      BeginSeparator = true;
    }
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      List<IMenuCommand> commands = new List<IMenuCommand>();
      
      commands.Add(new MenuNewPreviewPageDesign());
      
      commands.Add(new MenuNewPreviewPageTemplate());

      return commands.ToArray();
    }
    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    public override object Run()
    {
      return null;
    }

  }
  public class PageDEsignerPages : AbstractSubmenuBuilder
  {
    public PageDEsignerPages()
    {
      // The protected fields are set directly instead of through properties, and this is the only
      // entry here marked dynamic.
      m_IsDynamic = true;
      m_AddInParent = false;
      Text = cydeNex.Language.GetString("STR_Pages");
      m_BeginSeparator = true;
      Path = "PortalBuider\\MainMenu\\Designers\\PageDesigner\\Pages\\";
    }
    public override void OnParentPopup()
    {
      base.OnParentPopup();
      if (oXPortalManager.Manager.Portal == null)
        IsEnabled = false;
      else
        IsEnabled = true;
    }
    public override object Run()
    {
      return null;
    }
    public override IMenuCommand[] BuildSubmenu(object owner)
    {
      List<IMenuCommand> commands = new List<IMenuCommand>();
      // IsEnabled is false when OnParentPopup last found no portal; the list is then empty and
      // Portal is not read. Otherwise each page yields one OpenPage entry, so a portal with 3
      // pages gives 3 entries.
      if (IsEnabled)
      {
        foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
        {
          commands.Add(new OpenPage(page));
        }
      }
      return commands.ToArray();
    }
  }
  public class OpenPage : AbstractMenuCommand
  {
    /// <summary>
    /// Labels the entry with the page name, keeps the page as owner and picks an icon by page kind;
    /// the checks run insert, then select, then preview, so a page implementing several of these
    /// gets the first match, and any other page gets the plain new-page icon.
    /// </summary>
    public OpenPage(IPortalPage page)
    {
      Text = page.PageName;
      m_Owner = page;
      if (page is IPortalInsertPage)
        Icon = PagesPad.Properties.Resources.Insert_Page;
      else if (page is IPortalSelectPage)
        Icon = PagesPad.Properties.Resources.Select_Page;
      else if (page is IPortalPreviewPage)
        Icon = PagesPad.Properties.Resources.Preview_Page;
      else 
        Icon = PagesPad.Properties.Resources.New_Page;
    }
    public override object Run()
    {
      // A null owner, or one that isn't a page, makes Run do nothing.
      IPortalPage page = Owner as IPortalPage;
      if (page != null)
      {
        IModelDesigner designer = null;
        // Scans the open window contents for a model designer whose Model equals this page by ==,
        // stopping at the first match.
        foreach(IWindowContent content in oXWorkSpace.WorkSpace.WindowContents)
          if (content is IModelDesigner)
            if ((content as IModelDesigner).Model == page)
            {
              designer = content as IModelDesigner;
              break;
            }
        // A designer for the page's type is created, shown and given the page only when no open
        // one already holds it; either way its window is then selected, so choosing the same page
        // again reuses its window.
        if (designer == null)
        {
          designer = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(page.Type);
          oXWorkSpace.WorkSpace.ShowWindowContent(designer);
          designer.Model = page;
        }
        designer.WorkspaceWindow.SelectWindow();
      }
      return null;
    }
  }
}
