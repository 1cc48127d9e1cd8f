/*
 * Creates the menu items and context menus used for commands, wrapping each command in a CMenuItem
 * and handing out CContexMenu instances that notify their command items whenever the menu opens.
 */
using System.Windows.Forms;

namespace PortalBuilder.Base
{
    public class CMenuFactory : IMenuFactory
    {
        #region IMenuFactory Members

        public ToolStripMenuItem CreateMenuItem(IMenuCommand iMenuCommand)
        {
            return new  CMenuItem(iMenuCommand);
        }

        public ContextMenuStrip CretateContexMenu()
        {
            return new CContexMenu();
        }

      

        public ToolStripMenuItem CreateSeparator()
        {
            ToolStripMenuItem separator = new ToolStripMenuItem();
            return separator;
        }

        #endregion
    }
    /// <summary>
    /// Use the same ancher to get popup for all items
    /// 
    /// </summary>
    public class CContexMenu : ContextMenuStrip
    {
        public CContexMenu()
        { 
            
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
      
            base.OnOpening(e);
            // After the base Opening handlers run, each top-level item that implements
            // IMenuCommand gets OnParentPopup; items nested in submenus are not visited.
            foreach (ToolStripItem tsi in this.Items)
            {
                if (tsi is IMenuCommand) (tsi as IMenuCommand).OnParentPopup();            
            }

        }

    }
}
