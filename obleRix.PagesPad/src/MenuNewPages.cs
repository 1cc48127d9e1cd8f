/*
 * The Design and Template entries of the Designers › PageDesigner submenus: Design starts a blank
 * page of the kind, Template starts the wizard that builds the page from a data group.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.PagesPad
{
  /// <summary>
  /// Each command class sets its localized text on construction and runs one command path with no
  /// argument.
  /// </summary>
  public class MenuNewInsertPageDesign : AbstractMenuCommand
  {
    public MenuNewInsertPageDesign()
    {
      Text = cydeNex.Language.GetString("STR_NEW_INSERT_PAGE_DESIGN");
    }
    public override object Run()
    {
      // The path names the command to run, and Run returns whatever ExecudeCommand returns.
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\Blank\\", null);
    }
  }
  public class MenuNewInsertPageTemplate : AbstractMenuCommand
  {
    public MenuNewInsertPageTemplate()
    {
      Text = cydeNex.Language.GetString("STR_NEW_INSERT_PAGE_TEMPLATE");
    }
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\NewByWizard\\", null);
    }
  }
  /// <summary>
  /// These are the same as the insert-page pair, but for select pages.
  /// </summary>
  public class MenuNewSelectPageDesign : AbstractMenuCommand
  {
    public MenuNewSelectPageDesign()
    {
      Text = cydeNex.Language.GetString("STR_NEW_SELECT_PAGE_DESIGN");
    }
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\Blank\\", null);
    }
  }
  public class MenuNewSelectPageTemplate : AbstractMenuCommand
  {
    public MenuNewSelectPageTemplate()
    {
      Text = cydeNex.Language.GetString("STR_NEW_SELECT_PAGE_TEMPLATE");
    }
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\NewByWizard\\", null);
    }
  }
  /// <summary>
  /// Preview pages have a Template entry only, with no Blank design entry.
  /// </summary>
  public class MenuNewPreviewPageTemplate : AbstractMenuCommand
  {
    public MenuNewPreviewPageTemplate()
    {
      Text = cydeNex.Language.GetString("STR_NEW_PREVIEW_PAGE_TEMPLATE");
    }
    public override object Run()
    {
      // This runs the wizard command for preview pages.
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\NewByWizard\\", null);
    }
  }
}
