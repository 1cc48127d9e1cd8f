/*
 * Commands for the View menu. ViewMenu is the empty View container. PadMenuItem toggles one pad's
 * visibility and keeps its text in step with the pad title. ViewLayoutsMenu builds one LayoutMenu
 * entry per registered workspace layout, and running an entry switches the workspace to a new
 * layout of that name. Pad and layout entries keep their key in the menu path, as the segment
 * before the trailing backslash, and get it back by splitting the path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    [oXMenuItemAttribute("PortalBuider\\MainMenu\\View\\", 2)]
	public class ViewMenu : AbstractMenuCommand
	{
        public ViewMenu()
        {
            m_Path = "PortalBuider\\MainMenu\\View\\";
            m_Index = 2;
            Text = cydeNex.Language.GetString("STR_VIEW");
        }

        #region IMenuCommand 成员

        public override object Run()
        {
            return null;
        }

        #endregion
	}

    public class PadMenuItem : AbstractMenuCommand
    {
			  /// <summary>
			  /// Shared by all instances, so each pad item built by the constructor gets the next
			  /// Index: 0, 1, 2 and so on.
			  /// </summary>
			  private static int i = 0;
			  private IPadContent m_PadContent = null;
			  public PadMenuItem()
			  {
			  }
			
			  ~PadMenuItem()
			  {
				  m_PadContent = null;
			  }
        public override string Path
        {
          get { return base.Path; }
          // Setting Path looks the pad up again in the workspace by the name held in the path, so
          // the pad must already be registered there; it also refreshes Text and Icon.
          set { 
					  base.Path = value; 
					  m_PadContent = GetPadContent();
						base.Icon = m_PadContent.Icon;
					}
        }

			  public PadMenuItem(IPadContent padContent)
			  {
				  m_PadContent = padContent;
				  // This assignment goes through the Path setter, which replaces m_PadContent with
				  // the workspace's pad of the same name.
				  Path = "PortalBuider\\MainMenu\\View\\" + padContent.PadName + "\\";
				  Index = i++;
				  Text = padContent.Title;
				  m_PadContent.TitleChanged += new EventHandler(m_PadContent_TitleChanged);
			  }

			  void m_PadContent_TitleChanged(object sender, EventArgs e)
			  {
				  this.Text = m_PadContent.Title;
			  }

			  public override void OnParentPopup()
			  {
				  base.OnParentPopup();
				  m_PadContent = GetPadContent();
				  IsChecked = oXWorkSpace.WorkSpace.WorkspaceLayout.IsPadVisible(m_PadContent);
			  }

			  public override object Run()
			  {
				  // IsChecked was refreshed from the layout on the last popup, so the command
				  // toggles: a hidden pad is shown and a visible one is hidden.
				  if (!IsChecked)
					  oXWorkSpace.WorkSpace.WorkspaceLayout.ShowPad(m_PadContent);
				  else
					  oXWorkSpace.WorkSpace.WorkspaceLayout.HidePad(m_PadContent);
				  return null;
			  }

			  private IPadContent GetPadContent()
			  {
				  // For a path ending in View\Props\ the split ends with an empty string, so the
				  // second-to-last element, Props, is the pad name.
				  string[] paths = this.Path.Split('\\');
				  string padName = paths[paths.Length - 2];
				  IPadContent padContent = oXWorkSpace.WorkSpace.GetPadContent(padName);
				  Text = padContent.Title;
				  return padContent;
			  }
			  
			  
    }
	
	[oXMenuItemAttribute("PortalBuider\\MainMenu\\View\\Layouts\\", 3)]
	public class ViewLayoutsMenu : AbstractSubmenuBuilder
	{
	    public ViewLayoutsMenu()
	    {
		    m_Path = "PortalBuider\\MainMenu\\View\\Layouts\\";
            m_Index = 3;
		    m_Text = "Layouts";
	    }

	    public override object Run()
	    {
			return null;
	    }

	    public override IMenuCommand[] BuildSubmenu(object owner)
	    {
            List<IMenuCommand> commands = new List<IMenuCommand>();
			foreach (WorkspaceLayoutAttribute attribute in oXWorkSpace.Layouts){
				    LayoutMenu menu = new LayoutMenu();
				    // The trailing backslash lets LayoutMenu.Run get the layout name back with the
				    // same split.
				    menu.Path = this.Path + attribute.LayoutName + "\\";
				    menu.Text = attribute.LayoutName;
				    commands.Add(menu);
			}
		    return commands.ToArray();
	    }
	
	  public class LayoutMenu : AbstractMenuCommand
	  {
		    public LayoutMenu()
		    {
		    }
		
		    public override void OnParentPopup()
		    {
				    base.OnParentPopup();
				    string[] pathArray = Path.Split('\\');
				    string layoutName = pathArray[pathArray.Length - 2];
		    }

		    public override object Run()
		    {
				    string[] pathArray = Path.Split('\\');
				    string layoutName = pathArray[pathArray.Length - 2];
					  WorkspaceLayoutAttribute attributeSeleted = null;
					  foreach (WorkspaceLayoutAttribute attribute in oXWorkSpace.Layouts){
						    if (attribute.LayoutName == layoutName){
								  attributeSeleted = attribute;
								  break;
							}
					}
					// If no layout has that name, nothing changes; otherwise a new layout instance
					// is created, and assigning it makes the workspace detach the old one.
					if (attributeSeleted != null)
					{
						    IWorkspaceLayout layout = oXWorkSpace.Create(attributeSeleted);
						    oXWorkSpace.WorkSpace.WorkspaceLayout = layout;
					}

			      return null;
		    }
	  }
	}
}
