/*
 * Paste command for the page designer's context menu. When its parent menu opens, it is enabled
 * only if the active workspace window holds an IModelDesigner whose AllowPaste is true. Run calls
 * Paste on the active window's content when that content is an IPageModelDesigner, then clears
 * m_Owner and returns null.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base.Undo;
using System.Web.UI.WebControls;

namespace PageDesigner
{
    [oXMenuItem("PortalBulder\\PageDesigner\\ConextMenu\\Paste", 3)]
    public class MenuPaste : AbstractMenuCommand
    {		
        public MenuPaste()
        {
            this.Path = "PortalBulder\\PageDesigner\\ConextMenu\\Paste";
            this.Index = 3;
            this.Text = cydeNex.Language.GetString("STR_Paste");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();			
            IModelDesigner designer = null;
			// With no active window, or content that is not a model designer, the item is disabled
			// and the method returns early.
			if (oXWorkSpace.WorkSpace.ActivWindow == null || !(oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner))
			{
                IsEnabled = false;
				return;
			}
			else
			{
				designer = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
                IsEnabled = designer.AllowPaste;
			}
        }

        public override void OnPopup()
        {
            base.OnPopup();
        }

        public override object Run()
        {			
			IPortalControl control = this.m_Owner as IPortalControl;		
			IPageModelDesigner designer = null;
			// Run checks for IPageModelDesigner rather than the IModelDesigner used when the menu
			// opens. If the content is not one, nothing is pasted, but m_Owner is still cleared.
			if (oXWorkSpace.WorkSpace.ActivWindow != null && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IPageModelDesigner)
			{
				designer = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IPageModelDesigner;
			
				designer.Paste();
			}
			
			this.m_Owner = null;
			
			return null;		
        }
    }
}
