/*
 * Keeps a registry of menu command types keyed by paths that end in a backslash, and builds
 * WinForms main and context menus from it. Commands are registered directly or by scanning an
 * assembly for oXMenuItemAttribute. Building a menu sorts the registry by Index and takes the
 * direct child segments of a path. It creates the command registered at each child path, turns it
 * into a ToolStripMenuItem through MenuFactory, and recurses into that item's drop-down.
 * MenuFactory must be set before any menu is built, which InitilizeService does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace PortalBuilder.Base.Baseservices
{
	public class MenuService : AbstractService, IMenuService
	{
        private const string MAIN_MENU = "MainMenu";

        /// <summary>
        /// Flat list of every registered command. The hierarchy exists only through path prefixes,
        /// and the list is re-sorted by Index each time a menu level is built.
        /// </summary>
        private MenuCommandCollection m_MenuCommandItems;
        
        private IMenuFactory m_MenuFactory = null;

		public MenuService()
		{
            m_MenuCommandItems = new MenuCommandCollection();
		}

        public IMenuFactory MenuFactory
        {
            get { return m_MenuFactory; }
            set { m_MenuFactory = value; }
        }


        public override void InitilizeService(ConfigCollection config)
        {
            base.InitilizeService(config);
            m_MenuFactory = new CMenuFactory();
        }



        /// <summary>
        /// Paths are normalised so that File and File\ name the same entry. Duplicates are not
        /// rejected: a path added twice gives two entries, and path lookups return whichever comes
        /// first in the current order.
        /// </summary>
        public void AddMenuCommand(string path, Type type, int index)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            
            MenuCommandItem menuCommandItem = new MenuCommandItem(path, type, index);
            m_MenuCommandItems.Add(menuCommandItem);
        }


        public void AddMenuCommand(string path, IMenuCommand iMenuCommand)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            
            MenuCommandItem menuCommandItem = new MenuCommandItem(path, iMenuCommand.GetType(), iMenuCommand.Index);
            m_MenuCommandItems.Add(menuCommandItem);
        }


        public void AddMenuCommand(oXMenuItemAttribute menuAttribute, Type type)
        {
            string path = menuAttribute.Path;
            if (!path.EndsWith("\\"))
                path += "\\";

            MenuCommandItem menuCommandItem = new MenuCommandItem(path, type, menuAttribute.Index);
            m_MenuCommandItems.Add(menuCommandItem);
        }

        /// <summary>
        /// Registers one entry per oXMenuItemAttribute declared directly on each type in the
        /// assembly; inherited attributes are ignored. Any exception, for example from GetTypes,
        /// ends the scan silently and keeps the entries added before it.
        /// </summary>
        public void AddMenuCommand(System.Reflection.Assembly asm)
        {
            try
            {
                oXMenuItemAttribute[] attributes = null;
                Type[] types = asm.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    Type toTest  = types[i];
                    attributes = (oXMenuItemAttribute[])toTest.GetCustomAttributes(typeof(oXMenuItemAttribute), false);
                    if (attributes != null)
                        foreach (oXMenuItemAttribute attr in attributes)
                            AddMenuCommand(attr, toTest);
                }
            }
            catch
            { 
            }
        }


        /// <summary>
        /// Children of Main are looked up under Main\. An empty path becomes a single backslash, so
        /// it only matches entries whose paths begin with one.
        /// </summary>
        public MenuStrip BuildMainMenu(string path)
        {
            MenuStrip mainMenu = new MenuStrip();
            if (!path.EndsWith("\\"))
                path += "\\";

            BuildMenu(path, mainMenu.Items, null);

            return mainMenu;
        }


        public ContextMenuStrip BuildContexMenu(string path, object owner)
        {
            return BuildCommandContexMenu(path, owner);
        }



        /// <summary>
        /// Owner is passed to every command created for this menu, so command items can act on the
        /// object the menu was opened for.
        /// </summary>
        private ContextMenuStrip BuildCommandContexMenu(string path, object owner)
        {
            ContextMenuStrip contextMenu = MenuFactory.CretateContexMenu();

            if (!path.EndsWith("\\"))
                path += "\\";

            BuildMenu(path, contextMenu.Items, owner);

            return contextMenu;
        }


        public void ShowContextMenu(string path, object owner, Control parentControl, System.Drawing.Point point)
        {
            ContextMenuStrip contextMenu = null;
            if (contextMenu != null)
                contextMenu.Dispose();
            contextMenu = null;

            try
            {
                contextMenu = BuildContexMenu(path, owner);
                if (contextMenu != null)
                {
                    GC.KeepAlive(contextMenu);
                    contextMenu.Show(parentControl, point);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            { 
            }
        }

        /// <summary>
        /// Opens the menu at the left edge, halfway down the control; a control 40 pixels high gets
        /// the point (0, 20).
        /// </summary>
        public void ShowContextMenu(string path, object owner, Control parentControl)
        {
            this.ShowContextMenu(path, owner, parentControl, new System.Drawing.Point(0, parentControl.Height / 2));
        }
        
        

        /// <summary>
        /// Returns a new command instance on each call, or null when no entry has exactly this
        /// path. The path is not normalised here, so it must already end in a backslash.
        /// </summary>
        public IMenuCommand FindMenuCommandByPath(string path)
        {
            IMenuCommand iMenuCommand = null;
            MenuCommandItem menuCommandItem = m_MenuCommandItems.FindMenuCommandByPath(path);
            if (menuCommandItem != null)
            {
                iMenuCommand = (IMenuCommand)System.Activator.CreateInstance(menuCommandItem.Type);
            }

            return iMenuCommand;
        }





        #region Private Methods


        /// <summary>
        /// Builds one level of the menu. Take path Main\ with entries Main\File\ and
        /// Main\File\Open\: only File is a direct child, so BuildSubItems gets Main\File. Open is
        /// added later, when the recursion reaches Main\File\.
        /// </summary>
        private void BuildMenu(string path ,ToolStripItemCollection MenuItems, object owner)
        {
            m_MenuCommandItems.Sort();
            MenuCommandCollection mainMenuCommandItems = m_MenuCommandItems.FindMenuCommandsByParentPath(path);
            if (mainMenuCommandItems != null)
            {
                foreach (string subPath in mainMenuCommandItems.FindAllSubPaths(path))
                {
                    System.Windows.Forms.ToolStripMenuItem subItem = BuildSubItems(path + subPath, mainMenuCommandItems, MenuItems, owner);
                    AddMenuItem(subItem, MenuItems);
                }
            }
        }


        /// <summary>
        /// Creates the item for the command registered exactly at parentPath and fills its
        /// drop-down recursively. It returns null when nothing is registered there: if only
        /// Main\File\Open\ exists without Main\File\, that whole branch is left out.
        /// </summary>
        private ToolStripMenuItem BuildSubItems(string parentPath, MenuCommandCollection commandMenuItems, ToolStripItemCollection MenuItems, object owner)
        {
            ToolStripMenuItem mi = null;
            if (commandMenuItems == null || commandMenuItems.Count == 0)
                return null;

            if (!parentPath.EndsWith("\\"))
                parentPath += "\\";

            MenuCommandItem parentMenuCommand = commandMenuItems.FindMenuCommandByPath(parentPath);
            if (parentMenuCommand != null)
            {
                mi = CreateMenuItem(parentMenuCommand, owner, parentPath);
                if (mi != null)
                    BuildMenu(parentPath, mi.DropDownItems, owner);
            }

            return mi;
        }


        private ToolStripMenuItem CreateMenuItem(MenuCommandItem menuCommand, object owner, string path)
        {
            return this.CreateMenuItem(menuCommand.Type, owner, path);
        }

        private ToolStripMenuItem CreateMenuItem(Type type, object owner, string path)
        {
            IMenuCommand iMenuCommand = (IMenuCommand)Activator.CreateInstance(type);
            return this.CreateMenuItem(iMenuCommand, owner, path);
        }


        /// <summary>
        /// A non-dynamic ISubmenuBuilder has its child commands built now and added under this
        /// item, each keeping the Path it reports. Dynamic builders get no children here.
        /// </summary>
        private ToolStripMenuItem CreateMenuItem(IMenuCommand menuCommand, object owner, string path)
        {
            ToolStripMenuItem mi = null;
            menuCommand.Path = path;
            menuCommand.Owner = owner;
            mi = MenuFactory.CreateMenuItem(menuCommand);
            if (menuCommand is ISubmenuBuilder)
            {
                ISubmenuBuilder submenuBuilder = (menuCommand as ISubmenuBuilder);
                if(!submenuBuilder.IsDynamic)
                {
                    IMenuCommand[] imenus = (menuCommand as ISubmenuBuilder).BuildSubmenu(owner);
                    if (imenus != null)
                    {
                        foreach (IMenuCommand imenu in imenus)
                        {
                            ToolStripMenuItem subMenuItem = CreateMenuItem(imenu, owner, imenu.Path);
                            AddMenuItem(subMenuItem, mi.DropDownItems);
                        }
                    }
                }
            }
            
            return mi;
        }

		/// <summary>
		/// The item from MenuFactory is expected to implement IMenuCommand, since its Path and
		/// separator flags drive where it is placed.
		/// </summary>
		private void AddMenuItem(System.Windows.Forms.ToolStripMenuItem mi, ToolStripItemCollection menuItems)
		{
            // work around if the subMenus is empty
			if(mi == null)
				return;
			
			IMenuCommand menuCmd = mi as IMenuCommand;
			// If a command item anywhere in the collection already has the same Path, the new item
			// and its separators go into that item's drop-down. Otherwise the new item is appended
			// to the collection itself.
			ToolStripMenuItem parentMenuItem = FindCommandMenuItemByPath(menuCmd.Path, menuItems);
			if(parentMenuItem != null)
			{
				if(menuCmd.BeginSeparator)
					parentMenuItem.DropDownItems.Add("-");	
				
				if(parentMenuItem.DropDownItems.Count > menuCmd.Index)
					parentMenuItem.DropDownItems.Add(mi);
				else
					parentMenuItem.DropDownItems.Add(mi);
				
				if(menuCmd.EndSeparator)
					parentMenuItem.DropDownItems.Add("-");
			}
			else
			{
                if (menuCmd.BeginSeparator)
                {
                    ToolStripMenuItem separator = MenuFactory.CreateSeparator();
                    // A leading separator is skipped while the collection is empty, so this
                    // collection does not start with a separator.
                    if (menuItems.Count > 0)
                        menuItems.Add("-");
                }

                menuItems.Add(mi);

                if (menuCmd.EndSeparator)
                {
                    ToolStripMenuItem separator = MenuFactory.CreateSeparator();
                    menuItems.Add("-");
                }
			}
		}


		/// <summary>
		/// Depth-first search over the IMenuCommand items: each is checked, then its drop-down, before
		/// the next sibling.
		/// </summary>
		private ToolStripMenuItem FindCommandMenuItemByPath(string path, ToolStripItemCollection menuItems)
		{
			if(menuItems != null)
			{
				foreach(System.Windows.Forms.ToolStripItem item in menuItems)
				{
                    if (item is System.Windows.Forms.ToolStripMenuItem)
                    {
                        System.Windows.Forms.ToolStripMenuItem menuItem = item as System.Windows.Forms.ToolStripMenuItem;
                        if (menuItem is IMenuCommand)
                        {
                            if ((menuItem as IMenuCommand).Path == path)
                                return menuItem;
                            ToolStripMenuItem found = this.FindCommandMenuItemByPath(path, menuItem.DropDownItems);
                            if (found != null)
                                return found;
                        }
                    }
				}
			}

			return null;
		}

		#endregion

		#region Internal Classes

		/// <summary>
		/// Registry entry pairing a normalised path with the command type to instantiate and its
		/// Index. CompareTo orders by Index only, and anything that is not an entry compares as
		/// equal.
		/// </summary>
		internal class MenuCommandItem : System.IComparable
		{
			private string m_Path;
			private Type   m_Type = null;
			private int    m_Index = 0;

			public MenuCommandItem(string path, Type type, int index)
			{
				m_Path  = path;
				m_Type  = type;
				m_Index = index;
			}
		
			public string Path
			{
				get{return m_Path;}
			}

			public Type Type
			{
				get{return m_Type;}
			}

			public int Index
			{
				get{return m_Index;}
			}


            public int CompareTo(object obj)
            {
                if (obj is MenuCommandItem)
                {
                    return this.Index.CompareTo((obj as MenuCommandItem).Index);
                }
                else
                    return 0;
            }
		}

        /// <summary>
        /// ArrayList of MenuCommandItem that also serves as its own comparer, so Sort() orders
        /// entries by Index. The sort is not stable, so entries with equal Index have no fixed
        /// relative order.
        /// </summary>
        internal class MenuCommandCollection : System.Collections.ArrayList, System.Collections.IComparer
        {
			public MenuCommandCollection()
			{
			}

            public int Add(MenuCommandItem menuItem)
            {
                return base.Add(menuItem);
            }

			/// <summary>
			/// Returns the entries strictly below path, found by plain prefix match and sorted by
			/// Index; the entry at path itself is excluded.
			/// </summary>
			public MenuCommandCollection FindMenuCommandsByParentPath(string path)
			{
                MenuCommandCollection subCommandMenuItems = new MenuCommandCollection();
				foreach (MenuCommandItem commItem in this)
					if (commItem.Path.StartsWith(path) && commItem.Path != path)
						subCommandMenuItems.Add(commItem);
                subCommandMenuItems.Sort();

				return subCommandMenuItems;
			}


            public MenuCommandItem FindMenuCommandByPath(string path)
            {
                foreach (MenuCommandItem commItem in this)
                    if (commItem.Path == path)
                        return commItem;

                return null;
            }
            
            /// <summary>
            /// Collects distinct direct child names. Every entry must start with path, which holds
            /// for the output of FindMenuCommandsByParentPath. After the prefix is stripped, only
            /// remainders with exactly one backslash qualify: with path A\, entries A\B\ and A\B\C\
            /// give only B, since B\C\ has two backslashes.
            /// </summary>
            public System.Collections.ArrayList FindAllSubPaths(string path)
			{
                System.Collections.ArrayList subPaths = new System.Collections.ArrayList();
				if(!path.EndsWith("\\"))
					path += "\\";

				string subPath = string.Empty;
				int firsIndex, lastIndex, subIndex;


				foreach(MenuCommandItem commItem in this)
				{
					subPath = commItem.Path;
					subPath = subPath.Substring(path.Length);
					firsIndex = subPath.IndexOf("\\");
					lastIndex = subPath.LastIndexOf("\\");
					if(firsIndex == lastIndex)
					{
						subIndex = subPath.IndexOf("\\");
						// A backslash at position 0, or none at all, yields the empty name.
						if (subIndex > 0)
						{
							subPath = subPath.Substring(0, subIndex);
						}
						else
							subPath = string.Empty;
						
						if(!subPaths.Contains(subPath))
						{
							subPaths.Add(subPath);
						}
					}
				}
				return subPaths;
			}

            public void Sort()
            {
                this.Sort(this);
            }

            #region IComparer Members

            public int Compare(object x, object y)
            {
                if (x is MenuCommandItem && y is MenuCommandItem)
                {
                    MenuCommandItem one = x as MenuCommandItem;
                    MenuCommandItem two = y as MenuCommandItem;
                    return one.CompareTo(two);
                }
                else
                    return 0;
            }

            #endregion
        }


		#endregion
	}
}
