/*
 * Shows a menu command as a WinForms menu item and keeps the two in step. The constructor copies
 * the command's text, icon, enabled and checked state onto the item and subscribes to
 * PropertyChanged, so that later changes are mirrored. Most interface members forward to the
 * wrapped command, and clicking runs it. Opening the drop-down notifies this command and then each
 * child. It also rebuilds submenus generated at run time and marks the generated items, so the
 * next rebuild clears them first.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;

#endregion
namespace PortalBuilder.Base
{
    public class CMenuItem : ToolStripMenuItem, IMenuCommand, ICommand
    {
        /// <summary>
        /// The wrapped command, which receives most members, the click and the popups. The
        /// constructor dereferences it at once, so null throws there.
        /// </summary>
        private IMenuCommand iMenuCommand = null;
        /// <summary>
        /// Set only on items created by SubItems; this is how ClearDynamicItems tells generated
        /// items from fixed ones.
        /// </summary>
        private bool IsDynamic = false;

        public CMenuItem(IMenuCommand mc)
        {
            iMenuCommand = mc;
            this.Text = mc.Text;
            this.Image = mc.Icon;
            this.Enabled = mc.IsEnabled;
            this.Checked = mc.IsChecked;
            mc.PropertyChanged += new PropertyChangeDelegate(mc_PropertyChanged);
            this.Padding = new Padding(1);
        }

        /// <summary>
        /// Mirrors a command change onto the item by property name; Icon maps to the item's Image,
        /// and any other name is ignored.
        /// </summary>
        private void mc_PropertyChanged(string propertyName)
        {
            if (propertyName == "Text")
                this.Text = iMenuCommand.Text;
            else if (propertyName == "IsEnabled")
                this.Enabled = iMenuCommand.IsEnabled;
            else if (propertyName == "IsChecked")
                this.Checked = iMenuCommand.IsChecked;
            else if (propertyName == "Icon")
                this.Image = iMenuCommand.Icon;
        }

        #region IMenuCommand Members

        event PropertyChangeDelegate IMenuCommand.PropertyChanged
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }

        string IMenuCommand.Text
        {
            get { return iMenuCommand.Text; }
            // Writes both the command and the item so the text shows at once; IsEnabled and
            // IsChecked do the same, while Path, Index and ImageID only reach the command.
            set { iMenuCommand.Text = value; this.Text = value; }
        }

        string IMenuCommand.Path
        {
            get { return iMenuCommand.Path; }
            set { iMenuCommand.Path = value; }
        }

        bool IMenuCommand.IsEnabled
        {
            get
            {
                return iMenuCommand.IsEnabled;
            }
            set
            {
                iMenuCommand.IsEnabled = value;
                this.Enabled = value;
            }
        }

        bool IMenuCommand.IsChecked
        {
            get
            {
                return iMenuCommand.IsChecked;
            }
            set
            {
                iMenuCommand.IsChecked = value;
                this.Checked = value;
            }
        }

        int IMenuCommand.Index
        {
            get
            {
                return iMenuCommand.Index;
            }
            set
            {
                iMenuCommand.Index = value;
            }
        }

        string IMenuCommand.ImageID
        {
            get
            {
                return iMenuCommand.ImageID;
            }
            set
            {
                iMenuCommand.ImageID = value;
            }
        }

        void IMenuCommand.OnPopup()
        {
            this.iMenuCommand.OnPopup();
        }
        void IMenuCommand.OnParentPopup()
        {
            this.iMenuCommand.OnParentPopup();
        }
        #endregion

        #region ICommand Members

        object ICommand.Owner
        {
            get
            {
                return iMenuCommand.Owner;
            }
            set
            {
                iMenuCommand.Owner = value;
            }
        }

        string ICommand.CommandID
        {
            get
            {
                return iMenuCommand.CommandID;
            }
            set
            {
                iMenuCommand.CommandID = value;
            }
        }

        object ICommand.Run()
        {
            return iMenuCommand.Run();
        }

        #endregion

        protected override void OnClick(EventArgs e)
        {
            // base.OnClick raises the Click event before the command runs; the object Run returns
            // is not used.
            base.OnClick(e);
            iMenuCommand.Run();
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            // This command gets OnPopup before its children get OnParentPopup, and dynamic
            // children are rebuilt last. Count is re-read each pass, so items a child adds here
            // through AddInParent are visited too.
            this.iMenuCommand.OnPopup();
            for (int i = 0; i < DropDownItems.Count; i++)
            {
                ToolStripItem ddi = DropDownItems[i];
                if (ddi is IMenuCommand)
                    (ddi as IMenuCommand).OnParentPopup();
                if (ddi is CMenuItem)
                    (ddi as CMenuItem).SubItems();
            }
        }

        public Image Icon
        {
            get
            {
                return this.iMenuCommand.Icon;
            }
            set
            {
                // Only the command changes; the item's Image follows only if the command raises
                // PropertyChanged with the name Icon.
                iMenuCommand.Icon = value;
            }
        }

        public bool BeginSeparator
        {
            get
            {
                return iMenuCommand.BeginSeparator;
            }
            set
            {
                iMenuCommand.BeginSeparator = value;
            }
        }
        public bool EndSeparator
        {
            get
            {
                return iMenuCommand.EndSeparator;
            }
            set
            {
                iMenuCommand.EndSeparator = value;
            }
        }

        /// <summary>
        /// Rebuilds items for an ISubmenuBuilder command whose IsDynamic is set; any other command
        /// leaves the menu unchanged. With AddInParent the items go into the owning menu item's
        /// drop-down. Clearing first means a builder that returns three commands leaves three
        /// generated items after any number of openings.
        /// </summary>
        public void SubItems()
        {
            if (iMenuCommand is ISubmenuBuilder)
            {
                ISubmenuBuilder it = iMenuCommand as ISubmenuBuilder;
                if (it.IsDynamic)
                {
                    System.Windows.Forms.ToolStripItemCollection items = this.DropDownItems;
                    if (it.AddInParent)
                        items = (this.OwnerItem as System.Windows.Forms.ToolStripMenuItem).DropDownItems;
                    ClearDynamicItems(items);
                    IMenuCommand m;
                    CMenuItem mi;
                    // The builder gets the command's Owner, and each returned command is wrapped
                    // in a new CMenuItem and marked dynamic.
                    IMenuCommand[] submenu = it.BuildSubmenu(iMenuCommand.Owner);
                    for (int cnt = 0; cnt < submenu.Length; cnt++)
                    {
                        m = submenu[cnt];
                        mi = new CMenuItem(m);
                        mi.IsDynamic = true;
                        items.Add(mi);
                    }
                }
            }
        }

        /// <summary>
        /// Removes each CMenuItem marked dynamic and keeps all other items. The index advances only
        /// when an item is kept, because Remove shifts later items down: [dynamic A, fixed S,
        /// dynamic B] loses A at 0, keeps S, loses B at 1, leaving [S].
        /// </summary>
        public void ClearDynamicItems(System.Windows.Forms.ToolStripItemCollection dropDownItems)
        {
            for (int cnt = 0; cnt < dropDownItems.Count; )
            {
                System.Windows.Forms.ToolStripItem tsi = dropDownItems[cnt];
                if (tsi is CMenuItem)
                {
                    if ((tsi as CMenuItem).IsDynamic)
                    {
                        dropDownItems.Remove(tsi);
                        continue;
                    }
                }
                cnt++;
            }
        }
    }
}
